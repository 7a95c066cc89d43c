/*
 * Password pattern kinds in one byte, from Dictionary = 0 to Bruteforce = 8, with Digit an alias
 * of Digits (5).
 */
using System.Collections.Generic;

namespace DotNetApiInterface.Enums
{
    public enum PasswordPattern : byte
    {
        Dictionary,
        Leet,
        Spatial,
        Repeat,
        Sequence,
        Digits,
        Year,
        Date,
        Bruteforce,
        // Names the GUI uses
        Digit = Digits,
    }
}
