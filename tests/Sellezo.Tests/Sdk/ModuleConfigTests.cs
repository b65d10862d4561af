/*
 * Checks that each board's default configuration bounds values by that board's own tables, that a
 * config survives writing to XML and reading back, that files of the older 191016 format are read
 * with their narrower rules, and that edits are tracked against a baseline that can be saved,
 * restored or replaced.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sellezo.SerialStarSdk;
using Sellezo.SerialStarSdk.Config;
using Xunit;

namespace Sellezo.Tests.Sdk
{
    public class ModuleConfigTests
    {
        /// <summary>
        /// defaultPl is the PL a fresh config starts with, and foreignPl lies outside that board's
        /// power table; 193, the 3.0 default, is refused on the 2.0 board, so each board checks PL
        /// against its own table.
        /// </summary>
        [Theory]
        [InlineData(FwBoardId.TelvaNix868_20, 31, 193)]
        [InlineData(FwBoardId.TelvaNix868_30, 193, 129)]
        public void DefaultConfigPerBoard(FwBoardId board, int defaultPl, int foreignPl)
        {
            var cfg = board == FwBoardId.TelvaNix868_20 ? ModuleConfig.Default_TelvaNix868_20 : ModuleConfig.Default_TelvaNix868_30;
            var table = board == FwBoardId.TelvaNix868_20 ? TxPowerStaticLibraryTelvaNix868.TelvaNix_868_20 : TxPowerStaticLibraryTelvaNix868.TelvaNix_868_30;

            Assert.Equal(board, cfg.Firmware.BoardId);
            Assert.Equal(FwVersionId.Build30, cfg.Firmware.FwVersion);
            Assert.Equal(board == FwBoardId.TelvaNix868_30, cfg.Items.ContainsKey("B1"));
            // Supervised, read-only commands are never part of a stored configuration.
            Assert.DoesNotContain(cfg.Items.Values, x => x.Group == GroupName.Supervised);
            Assert.False(cfg.Dirty);

            // PL's range is the board's power table itself, so every tbi value in it must be
            // accepted as ParamValue.
            Assert.Same(table, cfg.PlDescriptor.Table);
            var pl = cfg.Items["PL"];
            Assert.Equal(defaultPl, pl.ParamValue);
            foreach (var row in table)
                pl.ParamValue = row.tbi;
            Assert.False(cfg.PlDescriptor.WithinRange(foreignPl));
            Assert.Throws<ArgumentOutOfRangeException>(() => pl.ParamValue = foreignPl);
            Assert.Throws<ArgumentOutOfRangeException>(() => cfg.Items["CH"].ParamValue = 6);
        }

        /// <summary>
        /// Moves five entries off their defaults, among them the 3.0-only B1 and two pin modes, so
        /// the XML round trip is not just comparing defaults.
        /// </summary>
        static IModuleConfig Edited()
        {
            var cfg = ModuleConfig.Default_TelvaNix868_30;
            cfg.Items["MY"].ParamValue = 0x1234;
            cfg.Items["CF"].ParamValue = 868000000;
            cfg.Items["PL"].ParamValue = 128;
            cfg.Items["L2"].ParamValue = (int)PinMode.PassingDigital;
            cfg.Items["B1"].ParamValue = (int)PinMode.Pwm1;
            return cfg;
        }

        [Fact]
        public void XmlRoundTripKeepsValues()
        {
            var path = Path.GetTempFileName();
            try
            {
                var cfg = Edited();
                cfg.Write(path);
                var back = ModuleConfig.FromXml(path);
                Assert.Equal(FwBoardId.TelvaNix868_30, back.Firmware.BoardId);
                Assert.Equal(FwVersionId.Build30, back.Firmware.FwVersion);
                // Entries are compared through ToString in dictionary order, so the reader must
                // restore every mnemonic and value in the same order.
                Assert.Equal(cfg.Items.Values.Select(x => x.ToString()), back.Items.Values.Select(x => x.ToString()));
                // A config just read from disk counts as unchanged.
                Assert.False(back.Dirty);
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void XmlVersion191016GetsOlderConstraints()
        {
            var path = Path.GetTempFileName();
            try
            {
                var cfg = ModuleConfig.Default_TelvaNix868_20;
                cfg.Items["MY"].ParamValue = 7;
                cfg.Write(path);
                var doc = XDocument.Load(path);
                // The file comes from the current writer and only its version attribute is
                // changed, so FromXml takes the older reading path for otherwise identical
                // content.
                doc.Root.Attribute("ConfigFileVersion").Value = "191016";
                doc.Save(path);

                var old = ModuleConfig.FromXml(path);
                Assert.Equal(FwVersionId.Unknown, old.Firmware.FwVersion);
                Assert.Equal(7, old.Items["MY"].ParamValue);
                Assert.False(old.Items.ContainsKey("PT"));
                Assert.False(old.Items["L0"].ValueRange.WithinRange((int)PinMode.PassingDigital));
                Assert.True(cfg.Items["L0"].ValueRange.WithinRange((int)PinMode.PassingDigital));

                // PassingDigital in L0 of a 191016 file must make FromXml throw, because the older
                // range does not allow that mode.
                doc.Root.Element("PinIoControl").Element("L0").Value = ((int)PinMode.PassingDigital).ToString();
                doc.Save(path);
                Assert.Throws<ArgumentOutOfRangeException>(() => ModuleConfig.FromXml(path));

                // A file version the reader has no rules for is refused as not supported rather
                // than read.
                doc.Root.Attribute("ConfigFileVersion").Value = "200119";
                doc.Save(path);
                Assert.Throws<NotSupportedException>(() => ModuleConfig.FromXml(path));
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void TracksChanges()
        {
            var cfg = ModuleConfig.Default_TelvaNix868_30;
            var my = cfg.Items["MY"];
            my.ParamValue = 5;
            Assert.True(cfg.Dirty);
            // Flush makes the current values the new baseline, so Dirty clears.
            cfg.Flush();
            Assert.False(cfg.Dirty);

            my.ParamValue = 6;
            // Restore goes back to the value saved by the last Flush, 5, not to the library
            // default.
            cfg.Restore();
            Assert.Equal(5, my.ParamValue);
            Assert.False(cfg.Dirty);

            // ApplySubstrate leaves the visible value at 5 and only stages 7 in the Shadow,
            // marking it dirty, and the next Restore brings 7 in.
            cfg.ApplySubstrate(cfg.Firmware, new[] { new AtConfigParameter("MY", 7) });
            Assert.Equal(5, my.ParamValue);
            Assert.True(my.Shadow.Dirty);
            cfg.Restore();
            Assert.Equal(7, my.ParamValue);

            // A substrate whose firmware belongs to another board is refused.
            Assert.Throws<InvalidOperationException>(() =>
                cfg.ApplySubstrate(ModuleConfig.Default_TelvaNix868_20.Firmware, new IAtConfigParameter[0]));
        }
    }
}
