using System.Security.Cryptography;

namespace WelteTix
{
    /// <summary>
    /// Enumeracao dos meses do ano. Ex: (Month) 1 = January
    /// </summary>
    public enum Month { January = 1, February, March, April, May, June, July, August, September, October, November, December }
    /// <summary>
    /// Enumeração para os quadrimestres de um ano. Ex: (Quarter) 1 = First, 2 = Second, etc ...
    /// </summary>
    public enum Quarter { First = 1, Second, Third, Fourth }
}
