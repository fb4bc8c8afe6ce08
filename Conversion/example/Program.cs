/*
 * Prints four sample DPConverter calls, each line pairing the call's text with its result.
 */
namespace RenmeDor.Conversion.Example
{
    using System;

    internal class Program
    {
        private static void Main()
        {
            Console.WriteLine("MilliSecond(2, \"Minute\") = {0}", DPConverter.MilliSecond(2, "Minute"));
            Console.WriteLine("FileSize(1500, BaseUnit.Byte) = {0}", DPConverter.FileSize(1500, DPConverter.BaseUnit.Byte));
            Console.WriteLine("FileSizeRatio(1500, 3000, BaseUnit.Byte) = {0}", DPConverter.FileSizeRatio(1500, 3000, DPConverter.BaseUnit.Byte));
            // The true flag returns the result as text with its unit, such as "1.5 KB", instead of
            // a number.
            Console.WriteLine("UnitCoversion(1536, BaseUnit.Byte, \"KB\", true) = {0}", DPConverter.UnitCoversion(1536, DPConverter.BaseUnit.Byte, "KB", true));
        }
    }
}
