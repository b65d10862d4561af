/*
 * Checks how AtCommand turns text lines into library entries, telling read-only supervised
 * commands from configuration parameters, and which malformed lines it refuses.
 */
using System;
using System.Collections.Generic;
using Sellezo.SerialStarSdk;
using Xunit;

namespace Sellezo.Tests.Sdk
{
    public class AtCommandTests
    {
        [Fact]
        public void ParseSplitsLineAndTellsSupervisedApart()
        {
            // Leading blanks, trailing CR LF and lower case are all accepted, and with no digits
            // after the mnemonic the out value is null.
            Assert.Equal("MY", AtCommand.ParseMnemonic(" atmy\r\n", out var none));
            Assert.Null(none);

            var pl = AtCommand.Parse(" atPL5\r\n", out var value);
            Assert.Equal(5, value);
            Assert.Equal(5, Assert.IsAssignableFrom<IAtConfigParameter>(pl).ParamValue);
            Assert.Equal(GroupName.RadioFrequency, pl.Group);

            var vr = AtCommand.Parse("ATVR", out value);
            Assert.Null(value);
            Assert.Equal(Supervice.ReadOnly, Assert.IsAssignableFrom<IAtSupervised>(vr).Ability);

            Assert.True(AtStaticLibrary.IsSupervised("VR"));
            Assert.False(AtStaticLibrary.IsSupervised("PL"));
            Assert.False(AtStaticLibrary.IsSupervised("XX"));
        }

        [Fact]
        public void ParseGivesFreshConfigParameterKeepingLibraryDefault()
        {
            var ch = (IAtConfigParameter)AtCommand.Parse("ATCH3", out _);
            // A bare ATCH must still show the library default 1, so parsing ATCH3 must not have
            // altered a shared instance.
            var again = (IAtConfigParameter)AtCommand.Parse("ATCH", out _);
            Assert.Equal(3, ch.ParamValue);
            Assert.Equal(1, again.ParamValue);
            Assert.NotSame(ch, again);
        }

        /// <summary>
        /// Each bad line is paired with the exception Parse raises for it: too short, empty, a
        /// negative value, an unknown mnemonic, and a CH value beyond its range.
        /// </summary>
        [Theory]
        [InlineData("A", typeof(ArgumentOutOfRangeException))]
        [InlineData("", typeof(ArgumentNullException))]
        [InlineData("ATMY-1", typeof(FormatException))]
        [InlineData("ATXX", typeof(KeyNotFoundException))]
        [InlineData("ATCH6", typeof(ArgumentOutOfRangeException))]
        public void ParseRefusesBadLines(string text, Type error)
        {
            Assert.Throws(error, () => AtCommand.Parse(text, out _));
        }
    }
}
