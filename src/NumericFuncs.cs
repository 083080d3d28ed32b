/*
 * Integer helpers: greatest common divisor, modular multiply and power, two primality tests and a
 * decimal digit sum.
 */
using UnityEngine;

public static class NumericFuncs
{
    public static ulong gcd(ulong a, ulong b)
    {
        if (b == 0)
            return a;
        // Euclid's algorithm. For example, gcd(12, 8) becomes gcd(8, 4), then gcd(4, 0), which
        // returns 4.
        return gcd(b, (a % b));
    }

    /// <summary>
    /// Computes a*b mod m by doubling and adding. For example, b = 6 becomes 2*mul(a,3), and
    /// mul(a,3) becomes mul(a,2) + a.
    /// </summary>
    public static ulong mul(ulong a, ulong b, ulong m)
    {
        if (b == 0)
            return 0;
        if (b == 1)
            return a;
        if (b % 2 == 0)
        {
            ulong t = mul(a, (b / 2), m);
            return ((2 * t) % m);
        }
        return ((mul(a, (b - 1), m) + a) % m);
    }

    /// <summary>
    /// Square-and-multiply exponent: an even b halves, an odd b steps down by one, so the recursion
    /// depth grows with log b.
    /// </summary>
    public static ulong pows(ulong a, ulong b, ulong m)
    {
        if (b == 0)
            return 1;
        if (b % 2 == 0)
        {
            ulong t = pows(a, (b / 2), m);
            return (mul(t, t, m) % m);
        }
        return ((mul(pows(a, (b - 1), m), a, m)) % m);
    }

    /// <summary>
    /// Fermat test with 100 random bases a in [2, x-1]. A shared factor, or a^(x-1) mod x not equal
    /// to 1, proves x composite. Passing every round means x is probably prime.
    /// </summary>
    public static bool PrimeFerma(ulong x)
    {//тест Ферма
        if (x < 2)
            return false;
        if (x == 2)
            return true;
        for (int i = 0; i < 100; i++)
        {
            ulong a = ((ulong)(Random.Range(0f, ulong.MaxValue))) % (x - 2) + 2;
            if (gcd(a, x) != 1)
                return false;
            if (pows(a, (x - 1), x) != 1)
                return false;
        }
        return true;
    }

    public static bool Prime(ulong n)
    {
        // Trial division up to √n. The final check makes 0 and 1 non-prime.
        for (ulong i = 2; i <= Mathf.Sqrt(n); i++)
        {
            if (n % i == 0)
                return false;
        }
        return n > 1;
    }

    public static bool Prime(int n)
    {
        for (int i = 2; i <= Mathf.Sqrt(n); i++)
        {
            if (n % i == 0)
                return false;
        }
        return n > 1;
    }

    /// <summary>
    /// Zero and negative numbers give 0. For example, 305 gives 5+0+3 = 8.
    /// </summary>
    public static int DigitSum(int n)
    {
        int sum = 0;
        for(; n > 0; n/=10)
        {
            sum += n % 10;
        }
        return sum;
    }
}
