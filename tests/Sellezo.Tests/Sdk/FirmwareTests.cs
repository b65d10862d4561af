/*
 * Checks that a Firmware description comes out the same whether it is built from the command-mode
 * VR text reply, from the packet-mode VR byte record or from a config-file dictionary, and that
 * short or unknown replies are refused.
 */
using System;
using System.Collections.Generic;
using Sellezo.SerialStarSdk;
using Sellezo.TelvaNix;
using Xunit;

namespace Sellezo.Tests.Sdk
{
    public class FirmwareTests
    {
        /// <summary>
        /// Command-mode reply to ATVR: the echoed mnemonic, one "Key: value." line per field, OK.
        /// and the &gt; prompt; the build time is written day.month.year, so 05.3.2020 means 5
        /// March.
        /// </summary>
        const string VrText = "\r\nVR\r\nTarget module: TelvaNix-868-3.0.\r\nProject: SerialStar-868.\r\n"
            + "Build type: Modem.\r\nBuild time: 05.3.2020 12:30:45.\r\nS/W version: 3.6.\r\nM/B version: 1.\r\nOK.\r\n>";

        /// <summary>
        /// Project, tag and role are the same for every source used here, even the VR text, which
        /// has no tag line, so only board, version and build time vary between tests.
        /// </summary>
        static void AssertFirmware(Firmware fw, FwBoardId board, FwVersionId version, DateTime built)
        {
            Assert.Equal(board, fw.BoardId);
            Assert.Equal(version, fw.FwVersion);
            Assert.Equal(FwProjectId.SerialStar868, fw.ProjectId);
            Assert.Equal(FwTagId.TelvaNix_Tag_1_2, fw.TagId);
            Assert.Equal(FwRoleId.Modem, fw.RoleId);
            Assert.Equal(built, fw.BuildTime);
        }

        [Fact]
        public void ReadsCommandModeVrText()
        {
            var vr = VR_Response.Parse(VrText);
            Assert.Equal("3.6", vr.Version);
            AssertFirmware(new Firmware(vr), FwBoardId.TelvaNix868_30, FwVersionId.Build36, new DateTime(2020, 3, 5, 12, 30, 45));
        }

        [Fact]
        public void ReadsPacketModeVrBytes()
        {
            // Parse is given offset 1, so the leading 0xEE is skipped and the record starts at the
            // byte after it.
            var data = new byte[] { 0xEE, 0x01, 0x4C, 0x01, VR_PmResponse.S_DUMB_PROJECT_ID, 0x30, 0x00, 0x02, 0x00, 0x32 };
            var vr = VR_PmResponse.Parse(data, 1);
            // The last four bytes, read big-endian, 00 02 00 32, give the packaged build stamp
            // 0x00020032.
            Assert.Equal(0x00020032u, BuildTimeStamp.Parse(vr.PackagedBuildTime, 0).PackagedBuildStamp);
            // Days 2 and 50 half-seconds after 2011-01-01.
            AssertFirmware(new Firmware(vr), FwBoardId.TelvaNix868_20, FwVersionId.Build30, new DateTime(2011, 1, 3, 0, 1, 40));
        }

        [Fact]
        public void ReadsConfigFileDictionary()
        {
            var dic = new Dictionary<string, string>
            {
                { "TargetModule", "TelvaNix-868-2.0" }, { "Project", "SerialStar-868" }, { "BuildType", "Modem" },
                { "TagBoard", "TelvaNix-Tag-1.2" }, { "FwVersion", "3.6" }, { "BuildTime", "05.3.2020 12:30:45" },
            };
            var fw = Firmware.FromDictionary(dic);
            AssertFirmware(fw, FwBoardId.TelvaNix868_20, FwVersionId.Build36, new DateTime(2020, 3, 5, 12, 30, 45));
            // ToDictionary must give back exactly the six keys and strings the Firmware was built
            // from.
            Assert.Equal(dic, fw.ToDictionary());

            // The older reader, given the same keys, recovers board, project, tag and role but
            // neither the version nor the build time.
            var old = Firmware.FromDictionary_191016(dic);
            AssertFirmware(old, FwBoardId.TelvaNix868_20, FwVersionId.Unknown, BuildTimeStamp.ZERO_DATE);
        }

        [Fact]
        public void FourFieldVrTextGetsUnknownVersion()
        {
            var text = "\r\nVR\r\nTarget module: TelvaNix-868-2.0.\r\nProject: SerialStar-868.\r\n"
                + "Build type: Modem.\r\nBuild time: 05.3.2020 12:30:45.\r\nOK.\r\n>";
            // Without an S/W version line Parse still succeeds, and Firmware falls back to Unknown
            // instead of throwing.
            Assert.Equal(FwVersionId.Unknown, new Firmware(VR_Response.Parse(text)).FwVersion);
        }

        [Fact]
        public void UnknownOrShortVrIsRefused()
        {
            // Only the echoed VR and the OK line, too few fields for a VR reply.
            Assert.Throws<FormatException>(() => VR_Response.Parse("\r\nVR\r\nOK.\r\n>"));
            // Eight zero bytes are already refused by Parse, before any Firmware is built.
            Assert.Throws<FormatException>(() => VR_PmResponse.Parse(new byte[8]));
            var pm = new byte[] { 0x01, 0x41, 0x01, 0x53, 0x30, 0, 0, 0, 0 };
            // These bytes parse as a VR record, but the Firmware constructor refuses them as out
            // of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Firmware(VR_PmResponse.Parse(pm)));
            // Only the version changes, to 3.7, so the constructor throws because of a version it
            // has no build for.
            var text = VrText.Replace("3.6.", "3.7.");
            Assert.Throws<ArgumentOutOfRangeException>(() => new Firmware(VR_Response.Parse(text)));
        }
    }
}
