/// <summary>
/// The four kinds of enemy fauna that BaseEnemy.typeEnemy can hold.
/// </summary>
public enum TypeFauna
{
    FutureSoldier, BigSpider, SmallSpider, Zombie
}
