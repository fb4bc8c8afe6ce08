/*
 * Converts data sizes between byte units that are each 1024 (2^10) times the previous one, turns
 * time intervals into milliseconds, and formats sizes as readable strings. The string overloads
 * first check a unit name against an enum with Enum.IsDefined, then parse it and pass it to the
 * typed overload; a name that matches no member yields 0 or a "Not Valid" message. The
 * AbbreviatedUnit overload maps each short name through GetUnit to a full member name and parses
 * that into BaseUnit and Unit. The formatting methods pick the largest unit whose threshold the
 * value strictly exceeds and divide by the matching power of two. The class keeps no state, so
 * calls don't depend on each other or on their order.
 */
namespace RenmeDor.Conversion
{
    using System;

    public static class DPConverter
    {
        /// <summary>
        /// Short unit names used by one UnitCoversion overload; GetUnit maps each member by name
        /// (not by ordinal) to the full name shared by BaseUnit and Unit, so adding a member here
        /// needs a matching case there.
        /// </summary>
        public enum AbbreviatedUnit
        {
            B,
            KB,
            MB,
            GB,
            TB,
            PB
        }

        /// <summary>
        /// Source unit for the conversions; its member names are the exact strings the string
        /// overloads accept, because Enum.IsDefined with a string matches names case-sensitively,
        /// so "byte" or "B" is rejected while "Byte" passes.
        /// </summary>
        public enum BaseUnit
        {
            Byte,
            Kilobyte,
            Megabyte,
            Gigabyte,
            Terabyte,
            Petabyte
        }

        /// <summary>
        /// Returns 0 when timeUnit names no TimeUnit member, so a result of 0 can mean either an
        /// unknown unit or a zero interval; for example ("Hour") converts but ("hour") gives 0.
        /// </summary>
        public static double MilliSecond(double interval, string timeUnit)
        {
            // The IsDefined check runs before Enum.Parse so an unknown name returns 0 instead of
            // making Parse throw; it also rejects numeric strings such as "2", which Parse alone
            // would accept as an enum value.
            if (Enum.IsDefined(typeof(TimeUnit), timeUnit))
            {
                return MilliSecond(interval, (TimeUnit)Enum.Parse(typeof(TimeUnit), timeUnit));
            }

            return 0;
        }

        /// <summary>
        /// Multiplies the interval by a fixed number of milliseconds per unit, for example 1.5
        /// hours gives 1.5 * 3600000 = 5400000; a value cast from an integer that names no member
        /// reaches the default branch and returns 0.
        /// </summary>
        public static double MilliSecond(double interval, TimeUnit timeUnit)
        {
            // Starts at 0 so any unmatched timeUnit returns 0 instead of a partial value.
            double result = 0;

            switch (timeUnit)
            {
                case TimeUnit.Second:
                    result = interval * 1000;
                    break;

                case TimeUnit.Minute:
                    result = interval * 60000;
                    break;

                case TimeUnit.Hour:
                    // 3600000 is 60 minutes of 60000 ms each.
                    result = interval * 3600000;
                    break;

                case TimeUnit.Day:
                    // 86400000 is 24 hours of 3600000 ms each.
                    result = interval * 86400000;
                    break;

                case TimeUnit.Week:
                    // 604800000 is 7 days of 86400000 ms each; larger intervals stay exact in a
                    // double only while the product is below 2^53.
                    result = interval * 604800000;
                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Accepts a full BaseUnit member name such as "Megabyte"; any other string returns the
        /// text "Not Valid: " followed by that name, so callers get a message string in place of a
        /// size.
        /// </summary>
        public static string FileSize(double digit, string fileBaseUnit)
        {
            // Same check-then-parse order as MilliSecond, so Enum.Parse only ever sees a defined,
            // case-matching name.
            if (Enum.IsDefined(typeof(BaseUnit), fileBaseUnit))
            {
                return FileSize(digit, (BaseUnit)Enum.Parse(typeof(BaseUnit), fileBaseUnit));
            }

            return string.Format("Not Valid: {0}", fileBaseUnit);
        }

        /// <summary>
        /// Treats digit as an amount in baseUnit and rewrites it in the largest unit it strictly
        /// exceeds, formatted with "N2" (two decimals and culture grouping). For example, 1536
        /// bytes is more than 2^10 but not 2^20, so it becomes 1536 / 1024 = 1.5, shown as "1.50
        /// KB". Because the tests use &gt;, exactly 1024 bytes fails the KB test and stays in
        /// bytes. Values at or below the first threshold, including zero and negatives, stay in
        /// baseUnit.
        /// </summary>
        public static string FileSize(double digit, BaseUnit baseUnit)
        {
            switch (baseUnit)
            {
                case BaseUnit.Byte:
                    // Thresholds are tested from the largest unit down so the first match is the
                    // biggest unit; in the reverse order 2^60 bytes would already match the KB
                    // test and print as a huge KB figure.
                    if (digit > Math.Pow(2, 50))
                    {
                        return string.Format("{0} PB", (digit / Math.Pow(2, 50)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 40))
                    {
                        return string.Format("{0} TB", (digit / Math.Pow(2, 40)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 30))
                    {
                        return string.Format("{0} GB", (digit / Math.Pow(2, 30)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 20))
                    {
                        return string.Format("{0} MB", (digit / Math.Pow(2, 20)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 10))
                    {
                        return string.Format("{0} KB", (digit / Math.Pow(2, 10)).ToString("N2"));
                    }

                    // Nothing exceeded 1024, so the byte count is shown as is, still with two
                    // decimals.
                    return string.Format("{0} B", digit.ToString("N2"));

                // The value is already in KB, so each threshold is one 2^10 step smaller than in
                // the byte case: 2^40 KB is one PB, and 2048 KB gives 2048 / 1024 = "2.00 MB".
                case BaseUnit.Kilobyte:
                    if (digit > Math.Pow(2, 40))
                    {
                        return string.Format("{0} PB", (digit / Math.Pow(2, 40)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 30))
                    {
                        return string.Format("{0} TB", (digit / Math.Pow(2, 30)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 20))
                    {
                        return string.Format("{0} GB", (digit / Math.Pow(2, 20)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 10))
                    {
                        return string.Format("{0} MB", (digit / Math.Pow(2, 10)).ToString("N2"));
                    }

                    return string.Format("{0} KB", digit.ToString("N2"));

                // Starting from MB, three units remain above it, so 2^30 MB is the PB threshold;
                // for example 5120 MB gives 5120 / 1024 = "5.00 GB".
                case BaseUnit.Megabyte:
                    if (digit > Math.Pow(2, 30))
                    {
                        return string.Format("{0} PB", (digit / Math.Pow(2, 30)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 20))
                    {
                        return string.Format("{0} TB", (digit / Math.Pow(2, 20)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 10))
                    {
                        return string.Format("{0} GB", (digit / Math.Pow(2, 10)).ToString("N2"));
                    }

                    return string.Format("{0} MB", digit.ToString("N2"));

                // From GB only TB and PB remain; 3072 GB exceeds 2^10 and becomes "3.00 TB".
                case BaseUnit.Gigabyte:
                    if (digit > Math.Pow(2, 20))
                    {
                        return string.Format("{0} PB", (digit / Math.Pow(2, 20)).ToString("N2"));
                    }

                    if (digit > Math.Pow(2, 10))
                    {
                        return string.Format("{0} TB", (digit / Math.Pow(2, 10)).ToString("N2"));
                    }

                    return string.Format("{0} GB", digit.ToString("N2"));

                // From TB the only larger unit is PB, reached once the value exceeds 1024.
                case BaseUnit.Terabyte:
                    if (digit > Math.Pow(2, 10))
                    {
                        return string.Format("{0} PB", (digit / Math.Pow(2, 10)).ToString("N2"));
                    }

                    return string.Format("{0} TB", digit.ToString("N2"));

                // PB is the largest unit, so any amount, however large, is printed in PB without
                // scaling.
                case BaseUnit.Petabyte:
                    return string.Format("{0} PB", digit.ToString("N2"));

                default:
                    break;
            }

            // Reached only when baseUnit holds a value that names no member, such as one cast from
            // an integer, because every named case returns above.
            return "Conversion Failed.";
        }

        /// <summary>
        /// Formats a pair such as used/total in one shared unit. The unit is chosen from the
        /// numerator alone, and both numbers are then divided by the same power of two. For
        /// example, 3 GiB over 8 GiB in bytes gives "3 GB/8 GB". Math.Round to 2 places is used
        /// instead of "N2", so there is no group separator and trailing zeros are dropped.
        /// Math.Round's default mode rounds midpoints to even.
        /// </summary>
        public static string FileSizeRatio(double numerator, double denomerator, BaseUnit baseUnit)
        {
            switch (baseUnit)
            {
                case BaseUnit.Byte:
                    // Only the numerator is compared, so a small numerator keeps a large
                    // denominator unscaled: 500 bytes over 2^40 bytes prints as "500
                    // B/1099511627776 B".
                    if (numerator > Math.Pow(2, 50))
                    {
                        return string.Format("{0} PB/{1} PB", Math.Round(numerator / Math.Pow(2, 50), 2), Math.Round(denomerator / Math.Pow(2, 50), 2));
                    }

                    if (numerator > Math.Pow(2, 40))
                    {
                        return string.Format("{0} TB/{1} TB", Math.Round(numerator / Math.Pow(2, 40), 2), Math.Round(denomerator / Math.Pow(2, 40), 2));
                    }

                    if (numerator > Math.Pow(2, 30))
                    {
                        return string.Format("{0} GB/{1} GB", Math.Round(numerator / Math.Pow(2, 30), 2), Math.Round(denomerator / Math.Pow(2, 30), 2));
                    }

                    if (numerator > Math.Pow(2, 20))
                    {
                        return string.Format("{0} MB/{1} MB", Math.Round(numerator / Math.Pow(2, 20), 2), Math.Round(denomerator / Math.Pow(2, 20), 2));
                    }

                    if (numerator > Math.Pow(2, 10))
                    {
                        return string.Format("{0} KB/{1} KB", Math.Round(numerator / Math.Pow(2, 10), 2), Math.Round(denomerator / Math.Pow(2, 10), 2));
                    }

                    // Neither value was scaled; both are only rounded to two decimals in the base
                    // unit.
                    return string.Format("{0} B/{1} B", Math.Round(numerator, 2), Math.Round(denomerator, 2));

                // As in FileSize, every threshold is one 2^10 step lower because both values are
                // already in KB.
                case BaseUnit.Kilobyte:
                    if (numerator > Math.Pow(2, 40))
                    {
                        return string.Format("{0} PB/{1} PB", Math.Round(numerator / Math.Pow(2, 40), 2), Math.Round(denomerator / Math.Pow(2, 40), 2));
                    }

                    if (numerator > Math.Pow(2, 30))
                    {
                        return string.Format("{0} TB/{1} TB", Math.Round(numerator / Math.Pow(2, 30), 2), Math.Round(denomerator / Math.Pow(2, 30), 2));
                    }

                    if (numerator > Math.Pow(2, 20))
                    {
                        return string.Format("{0} GB/{1} GB", Math.Round(numerator / Math.Pow(2, 20), 2), Math.Round(denomerator / Math.Pow(2, 20), 2));
                    }

                    if (numerator > Math.Pow(2, 10))
                    {
                        return string.Format("{0} MB/{1} MB", Math.Round(numerator / Math.Pow(2, 10), 2), Math.Round(denomerator / Math.Pow(2, 10), 2));
                    }

                    return string.Format("{0} KB/{1} KB", Math.Round(numerator, 2), Math.Round(denomerator, 2));

                // From MB, dividing by 2^30 reaches PB; for example 2048 over 4096 MB gives "2
                // GB/4 GB".
                case BaseUnit.Megabyte:
                    if (numerator > Math.Pow(2, 30))
                    {
                        return string.Format("{0} PB/{1} PB", Math.Round(numerator / Math.Pow(2, 30), 2), Math.Round(denomerator / Math.Pow(2, 30), 2));
                    }

                    if (numerator > Math.Pow(2, 20))
                    {
                        return string.Format("{0} TB/{1} TB", Math.Round(numerator / Math.Pow(2, 20), 2), Math.Round(denomerator / Math.Pow(2, 20), 2));
                    }

                    if (numerator > Math.Pow(2, 10))
                    {
                        return string.Format("{0} GB/{1} GB", Math.Round(numerator / Math.Pow(2, 10), 2), Math.Round(denomerator / Math.Pow(2, 10), 2));
                    }

                    return string.Format("{0} MB/{1} MB", Math.Round(numerator, 2), Math.Round(denomerator, 2));

                // From GB only TB and PB remain above.
                case BaseUnit.Gigabyte:
                    if (numerator > Math.Pow(2, 20))
                    {
                        return string.Format("{0} PB/{1} PB", Math.Round(numerator / Math.Pow(2, 20), 2), Math.Round(denomerator / Math.Pow(2, 20), 2));
                    }

                    if (numerator > Math.Pow(2, 10))
                    {
                        return string.Format("{0} TB/{1} TB", Math.Round(numerator / Math.Pow(2, 10), 2), Math.Round(denomerator / Math.Pow(2, 10), 2));
                    }

                    return string.Format("{0} GB/{1} GB", Math.Round(numerator, 2), Math.Round(denomerator, 2));

                // From TB a numerator over 1024 switches both values to PB.
                case BaseUnit.Terabyte:
                    if (numerator > Math.Pow(2, 10))
                    {
                        return string.Format("{0} PB/{1} PB", Math.Round(numerator / Math.Pow(2, 10), 2), Math.Round(denomerator / Math.Pow(2, 10), 2));
                    }

                    return string.Format("{0} TB/{1} TB", Math.Round(numerator, 2), Math.Round(denomerator, 2));

                // PB input is printed unscaled; both values are only rounded to two decimals.
                case BaseUnit.Petabyte:
                    return string.Format("{0} PB/{1} PB", Math.Round(numerator, 2), Math.Round(denomerator, 2));

                default:
                    break;
            }

            // Reached only for a baseUnit that names no member, as in FileSize.
            return "Conversion Failed.";
        }

        /// <summary>
        /// Target unit for the conversions; its member names match BaseUnit exactly, which lets
        /// GetUnit's output parse into both enums.
        /// </summary>
        public enum Unit
        {
            Byte,
            Kilobyte,
            Megabyte,
            Gigabyte,
            Terabyte,
            Petabyte
        }

        /// <summary>
        /// Both strings must be exact full member names; if either is unknown the result is 0.0,
        /// the same value a real conversion of 0 gives. A call with two abbreviations such as
        /// ("KB", "MB") binds to this overload by type and so returns 0.
        /// </summary>
        public static double UnitCoversion(double digit, string baseUnit, string unit)
        {
            if (Enum.IsDefined(typeof(BaseUnit), baseUnit) && Enum.IsDefined(typeof(Unit), unit))
            {
                return UnitCoversion(digit, (BaseUnit)Enum.Parse(typeof(BaseUnit), baseUnit), (Unit)Enum.Parse(typeof(Unit), unit));
            }

            return 0.0d;
        }

        /// <summary>
        /// The IsDefined checks on enum values reject values that name no member, such as
        /// (AbbreviatedUnit)7. Each abbreviation then passes through GetUnit, for example KB to
        /// "Kilobyte", and is parsed into BaseUnit or Unit. That works only while GetUnit returns
        /// names present in both enums; a mismatch makes Enum.Parse throw an ArgumentException.
        /// </summary>
        public static double UnitCoversion(double digit, AbbreviatedUnit baseUnit, AbbreviatedUnit unit)
        {
            if (Enum.IsDefined(typeof(AbbreviatedUnit), baseUnit) && Enum.IsDefined(typeof(AbbreviatedUnit), unit))
            {
                return UnitCoversion(digit, (BaseUnit)Enum.Parse(typeof(BaseUnit), GetUnit(baseUnit)), (Unit)Enum.Parse(typeof(Unit), GetUnit(unit)));
            }

            return 0.0d;
        }

        /// <summary>
        /// The factor is 2^(10 * steps) between the two units. Converting to a smaller unit
        /// multiplies and leaves the result unrounded, for example 3 GB to MB is 3 * 1024 = 3072.
        /// Converting to a larger unit divides and rounds to 4 decimals, for example 5000 B to KB
        /// is 4.8828125, which becomes 4.8828. Small amounts can round to 0: 1 B in GB is about
        /// 9.3e-10, which becomes 0.
        /// </summary>
        public static double UnitCoversion(double digit, BaseUnit baseUnit, Unit unit)
        {
            // Stays 0 when either enum value names no member, because both inner and outer
            // switches fall through their defaults.
            double result = 0.0d;

            switch (baseUnit)
            {
                case BaseUnit.Byte:
                    switch (unit)
                    {
                        case Unit.Byte:
                            // 2^0 is 1, so a same-unit conversion returns digit unchanged and,
                            // unlike the larger-unit cases, unrounded.
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Kilobyte:
                            // Converting to a larger unit divides and rounds to 4 places, so
                            // precision below 0.0001 of the target unit is lost here.
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case Unit.Megabyte:
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        case Unit.Gigabyte:
                            result = Math.Round(digit / Math.Pow(2, 30), 4);
                            break;

                        case Unit.Terabyte:
                            result = Math.Round(digit / Math.Pow(2, 40), 4);
                            break;

                        case Unit.Petabyte:
                            result = Math.Round(digit / Math.Pow(2, 50), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                case BaseUnit.Kilobyte:
                    switch (unit)
                    {
                        case Unit.Byte:
                            // Converting to a smaller unit multiplies without rounding, so 1.5 KB
                            // gives exactly 1536 B.
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Megabyte:
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case Unit.Gigabyte:
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        case Unit.Terabyte:
                            result = Math.Round(digit / Math.Pow(2, 30), 4);
                            break;

                        case Unit.Petabyte:
                            result = Math.Round(digit / Math.Pow(2, 40), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                case BaseUnit.Megabyte:
                    switch (unit)
                    {
                        case Unit.Byte:
                            // 2^20 bytes per MB: 2 MB gives 2097152 B.
                            result = digit * Math.Pow(2, 20);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Megabyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Gigabyte:
                            // MB to GB divides by 1024 and rounds: 1500 MB gives 1.46484375, which
                            // becomes 1.4648.
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case Unit.Terabyte:
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        case Unit.Petabyte:
                            result = Math.Round(digit / Math.Pow(2, 30), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                case BaseUnit.Gigabyte:
                    switch (unit)
                    {
                        case Unit.Byte:
                            // Multiplying by 2^30 and above can produce values beyond 2^53, where
                            // a double no longer holds every integer exactly.
                            result = digit * Math.Pow(2, 30);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 20);
                            break;

                        case Unit.Megabyte:
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Gigabyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Terabyte:
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case Unit.Petabyte:
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                case BaseUnit.Terabyte:
                    switch (unit)
                    {
                        case Unit.Byte:
                            result = digit * Math.Pow(2, 40);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 30);
                            break;

                        case Unit.Megabyte:
                            result = digit * Math.Pow(2, 20);
                            break;

                        case Unit.Gigabyte:
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Terabyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Petabyte:
                            // TB to PB is the only larger-unit step left, so it is the only
                            // rounded case in this branch.
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                case BaseUnit.Petabyte:
                    switch (unit)
                    {
                        case Unit.Byte:
                            // From PB every target is smaller or equal, so no case in this branch
                            // rounds.
                            result = digit * Math.Pow(2, 50);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 40);
                            break;

                        case Unit.Megabyte:
                            result = digit * Math.Pow(2, 30);
                            break;

                        case Unit.Gigabyte:
                            result = digit * Math.Pow(2, 20);
                            break;

                        case Unit.Terabyte:
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Petabyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        default:
                            break;
                    }

                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Same factor table as the enum overload, but the source unit is an abbreviation matched
        /// by C#'s ordinal, case-sensitive string switch. Only "B", "KB", "MB", "GB", "TB" and "PB"
        /// convert; full names like "Byte", other casing, and null all reach the default and return
        /// 0.
        /// </summary>
        public static double UnitCoversion(double digit, string baseUnit, Unit unit)
        {
            double result = 0.0d;

            switch (baseUnit)
            {
                // Source in bytes: only the same-unit case keeps digit unrounded; every larger
                // target divides and rounds to 4 places.
                case "B":
                    switch (unit)
                    {
                        case Unit.Byte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Kilobyte:
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case Unit.Megabyte:
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        case Unit.Gigabyte:
                            result = Math.Round(digit / Math.Pow(2, 30), 4);
                            break;

                        case Unit.Terabyte:
                            result = Math.Round(digit / Math.Pow(2, 40), 4);
                            break;

                        case Unit.Petabyte:
                            result = Math.Round(digit / Math.Pow(2, 50), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in KB: the Byte target multiplies by 1024, and targets from MB upward
                // divide and round.
                case "KB":
                    switch (unit)
                    {
                        case Unit.Byte:
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Megabyte:
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case Unit.Gigabyte:
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        case Unit.Terabyte:
                            result = Math.Round(digit / Math.Pow(2, 30), 4);
                            break;

                        case Unit.Petabyte:
                            result = Math.Round(digit / Math.Pow(2, 40), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in MB: 2.5 MB to KB gives 2.5 * 1024 = 2560, unrounded.
                case "MB":
                    switch (unit)
                    {
                        case Unit.Byte:
                            result = digit * Math.Pow(2, 20);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Megabyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Gigabyte:
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case Unit.Terabyte:
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        case Unit.Petabyte:
                            result = Math.Round(digit / Math.Pow(2, 30), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in GB: only TB and PB are larger, so only those two round.
                case "GB":
                    switch (unit)
                    {
                        case Unit.Byte:
                            result = digit * Math.Pow(2, 30);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 20);
                            break;

                        case Unit.Megabyte:
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Gigabyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Terabyte:
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case Unit.Petabyte:
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in TB: only the PB target divides; all others multiply.
                case "TB":
                    switch (unit)
                    {
                        case Unit.Byte:
                            result = digit * Math.Pow(2, 40);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 30);
                            break;

                        case Unit.Megabyte:
                            result = digit * Math.Pow(2, 20);
                            break;

                        case Unit.Gigabyte:
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Terabyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        case Unit.Petabyte:
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in PB: every target is the same or smaller, so each case multiplies and
                // none rounds.
                case "PB":
                    switch (unit)
                    {
                        case Unit.Byte:
                            result = digit * Math.Pow(2, 50);
                            break;

                        case Unit.Kilobyte:
                            result = digit * Math.Pow(2, 40);
                            break;

                        case Unit.Megabyte:
                            result = digit * Math.Pow(2, 30);
                            break;

                        case Unit.Gigabyte:
                            result = digit * Math.Pow(2, 20);
                            break;

                        case Unit.Terabyte:
                            result = digit * Math.Pow(2, 10);
                            break;

                        case Unit.Petabyte:
                            result = digit * Math.Pow(2, 0);
                            break;

                        default:
                            break;
                    }

                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns an object whose type depends on isFormatted: a string of the form "value unit",
        /// or the double result boxed, so callers must check or cast it. The formatted value is
        /// rounded twice, first to 4 places inside the conversion and then to 2 here. For example,
        /// 1536 bytes with "KB" gives 1.5 and then "1.5 KB". The unit text is echoed as passed, so
        /// an unrecognised unit yields "0" followed by that text.
        /// </summary>
        public static object UnitCoversion(double digit, BaseUnit baseUnit, string unit, bool isFormatted)
        {
            if (isFormatted)
            {
                // Resolves to the (double, BaseUnit, string) overload below, which takes
                // abbreviations such as "KB", not full names.
                return string.Format("{0} {1}", Math.Round(UnitCoversion(digit, baseUnit, unit), 2), unit);
            }

            return UnitCoversion(digit, baseUnit, unit);
        }

        /// <summary>
        /// Mirror of the Unit-target table with the target given as an abbreviation string; the
        /// match is exact and case-sensitive, and any other string, including a full name like
        /// "Kilobyte", leaves the result at 0.
        /// </summary>
        public static double UnitCoversion(double digit, BaseUnit baseUnit, string unit)
        {
            double result = 0.0d;

            switch (baseUnit)
            {
                // Source in bytes: same-unit output is unrounded, and every larger target divides
                // and rounds to 4 places.
                case BaseUnit.Byte:
                    switch (unit)
                    {
                        case "B":
                            result = digit * Math.Pow(2, 0);
                            break;

                        case "KB":
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case "MB":
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        case "GB":
                            result = Math.Round(digit / Math.Pow(2, 30), 4);
                            break;

                        case "TB":
                            result = Math.Round(digit / Math.Pow(2, 40), 4);
                            break;

                        case "PB":
                            result = Math.Round(digit / Math.Pow(2, 50), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in KB: "B" multiplies by 1024, and "MB" upward divide and round.
                case BaseUnit.Kilobyte:
                    switch (unit)
                    {
                        case "B":
                            result = digit * Math.Pow(2, 10);
                            break;

                        case "KB":
                            result = digit * Math.Pow(2, 0);
                            break;

                        case "MB":
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case "GB":
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        case "TB":
                            result = Math.Round(digit / Math.Pow(2, 30), 4);
                            break;

                        case "PB":
                            result = Math.Round(digit / Math.Pow(2, 40), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in MB: for example 3 MB with "B" gives 3 * 2^20 = 3145728.
                case BaseUnit.Megabyte:
                    switch (unit)
                    {
                        case "B":
                            result = digit * Math.Pow(2, 20);
                            break;

                        case "KB":
                            result = digit * Math.Pow(2, 10);
                            break;

                        case "MB":
                            result = digit * Math.Pow(2, 0);
                            break;

                        case "GB":
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case "TB":
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        case "PB":
                            result = Math.Round(digit / Math.Pow(2, 30), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in GB: for example 512 GB with "TB" gives 0.5 after rounding.
                case BaseUnit.Gigabyte:
                    switch (unit)
                    {
                        case "B":
                            result = digit * Math.Pow(2, 30);
                            break;

                        case "KB":
                            result = digit * Math.Pow(2, 20);
                            break;

                        case "MB":
                            result = digit * Math.Pow(2, 10);
                            break;

                        case "GB":
                            result = digit * Math.Pow(2, 0);
                            break;

                        case "TB":
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        case "PB":
                            result = Math.Round(digit / Math.Pow(2, 20), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in TB: only "PB" is larger, so only that case rounds.
                case BaseUnit.Terabyte:
                    switch (unit)
                    {
                        case "B":
                            result = digit * Math.Pow(2, 40);
                            break;

                        case "KB":
                            result = digit * Math.Pow(2, 30);
                            break;

                        case "MB":
                            result = digit * Math.Pow(2, 20);
                            break;

                        case "GB":
                            result = digit * Math.Pow(2, 10);
                            break;

                        case "TB":
                            result = digit * Math.Pow(2, 0);
                            break;

                        case "PB":
                            result = Math.Round(digit / Math.Pow(2, 10), 4);
                            break;

                        default:
                            break;
                    }

                    break;

                // Source in PB: every target is the same or smaller, so each case multiplies and
                // none rounds.
                case BaseUnit.Petabyte:
                    switch (unit)
                    {
                        case "B":
                            result = digit * Math.Pow(2, 50);
                            break;

                        case "KB":
                            result = digit * Math.Pow(2, 40);
                            break;

                        case "MB":
                            result = digit * Math.Pow(2, 30);
                            break;

                        case "GB":
                            result = digit * Math.Pow(2, 20);
                            break;

                        case "TB":
                            result = digit * Math.Pow(2, 10);
                            break;

                        case "PB":
                            result = digit * Math.Pow(2, 0);
                            break;

                        default:
                            break;
                    }

                    break;

                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Names accepted by MilliSecond(string), matched exactly and case-sensitively; adding a
        /// member here also needs a case in MilliSecond, or it returns 0.
        /// </summary>
        public enum TimeUnit
        {
            Second,
            Minute,
            Hour,
            Day,
            Week
        }

        /// <summary>
        /// Maps each abbreviation to the full member name that BaseUnit and Unit share. It is
        /// called only by the AbbreviatedUnit overload of UnitCoversion, which checks IsDefined
        /// before calling, so the string.Empty branch is reached only for values that name no
        /// member.
        /// </summary>
        private static string GetUnit(AbbreviatedUnit unit)
        {
            switch (unit)
            {
                case AbbreviatedUnit.B:
                    return "Byte";

                case AbbreviatedUnit.KB:
                    return "Kilobyte";

                case AbbreviatedUnit.MB:
                    return "Megabyte";

                case AbbreviatedUnit.GB:
                    return "Gigabyte";

                case AbbreviatedUnit.TB:
                    return "Terabyte";

                case AbbreviatedUnit.PB:
                    return "Petabyte";

                default:
                    return string.Empty;
            }
        }
    }
}
