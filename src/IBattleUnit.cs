/// <summary>
/// A unit that can fight and die; GameController.GameLose receives the one that died.
/// </summary>
public interface IBattleUnit
{
}
