/*
 * Checks DPConverter's static helpers against fixed values: millisecond intervals from unit names
 * or enums, file sizes scaled into the largest fitting unit, size ratios, and unit conversion
 * through each overload. Unknown unit names are expected to give 0 or a "Not Valid" message rather
 * than throw.
 */
namespace RenmeDor.Conversion.Tests
{
    using Xunit;
    using static RenmeDor.Conversion.DPConverter;

    public class DPConverterTests
    {
        [Fact]
        public void MilliSecondConvertsIntervalsByNameOrEnum()
        {
            Assert.Equal(120000, MilliSecond(2, "Minute"));
            Assert.Equal(604800000, MilliSecond(1, TimeUnit.Week));
            // An unknown interval name yields 0.
            Assert.Equal(0, MilliSecond(2, "Fortnight"));
        }

        [Fact]
        public void FileSizeFormatsSizeOrRejectsUnknownName()
        {
            // 1500 / 1024 ≈ 1.465, shown to two places as 1.46 KB.
            Assert.Equal("1.46 KB", FileSize(1500, BaseUnit.Byte));
            Assert.Equal("Not Valid: Bit", FileSize(1500, "Bit"));
        }

        [Theory]
        [InlineData(512, "Byte", "512.00 B")]
        [InlineData(3 * 1048576, "Byte", "3.00 MB")]
        [InlineData(2048, "Megabyte", "2.00 GB")]
        [InlineData(1536, "Terabyte", "1.50 PB")]
        public void FileSizeLandsInLargestUnitPassed(double digit, string baseUnit, string expected)
        {
            Assert.Equal(expected, FileSize(digit, baseUnit));
        }

        [Fact]
        public void FileSizeRatioUsesNumeratorsUnit()
        {
            Assert.Equal("1.46 KB/2.93 KB", FileSizeRatio(1500, 3000, BaseUnit.Byte));
            // 2048 stays in MB because the numerator's unit governs both sides.
            Assert.Equal("512 MB/2048 MB", FileSizeRatio(512, 2048, BaseUnit.Megabyte));
        }

        [Fact]
        public void UnitCoversionConvertsThroughEachOverload()
        {
            Assert.Equal(1.5, UnitCoversion(1536, "Byte", "Kilobyte"));
            // Units step by 1024, so 2 MB is 2048 KB.
            Assert.Equal(2048, UnitCoversion(2, AbbreviatedUnit.MB, AbbreviatedUnit.KB));
            // 512 GB / 1024 = 0.5 TB.
            Assert.Equal(0.5, UnitCoversion(512, BaseUnit.Gigabyte, Unit.Terabyte));
            Assert.Equal(2048, UnitCoversion(2, "KB", Unit.Byte));
            Assert.Equal(1.5, UnitCoversion(1536, BaseUnit.Byte, "KB"));
            // The true flag turns the result into text with the unit, while false keeps the
            // number.
            Assert.Equal("1.5 KB", UnitCoversion(1536, BaseUnit.Byte, "KB", true));
            Assert.Equal(1.5, UnitCoversion(1536, BaseUnit.Byte, "KB", false));
        }

        [Fact]
        public void UnitCoversionGivesZeroForUnknownNames()
        {
            Assert.Equal(0, UnitCoversion(1, "Bit", "Byte"));
            Assert.Equal(0, UnitCoversion(1, "bit", Unit.Byte));
            Assert.Equal(0, UnitCoversion(1, BaseUnit.Byte, "bit"));
        }
    }
}
