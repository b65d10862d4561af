/*
 * Describes a module's firmware: board, version, project, tag board, build time and role, all
 * fixed at construction. Instances come from fixed ids, from the Firmware attributes of a config
 * XML file in either of two formats, or from the two device response types. Each path turns text
 * or bytes into enum values through the Parse helpers, which throw ArgumentOutOfRangeException for
 * anything they do not know. ToDictionary writes the attribute set that FromDictionary reads back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Sellezo.TelvaNix;

namespace Sellezo.SerialStarSdk
{
    public class Firmware
    {
        /// <summary>
        /// Board names used both for parsing the TargetModule attribute and for ModuleAsText, so
        /// the two stay in step.
        /// </summary>
        private const string TELVANIX_868_20 = "TelvaNix-868-2.0";
        private const string TELVANIX_868_30 = "TelvaNix-868-3.0";
        private const string DEV_BUILD_TYPE = "Modem";
        private const string PROJECT_NAME = "SerialStar-868";
        private const string TAG_BOARD_NAME = "TelvaNix-Tag-1.2";

        /// <summary>
        /// Day, month, year order matching ParseBuildTime(string), so a written BuildTime parses
        /// back.
        /// </summary>
        private const string STAMP_FORMAT = "dd.M.yyyy HH:mm:ss";

        /// <summary>
        /// Attribute names shared by ToDictionary and FromDictionary.
        /// </summary>
        private const string XATTR_TARGET = "TargetModule";
        private const string XATTR_PROJCT = "Project";
        private const string XATTR_DEVBTP = "BuildType";
        private const string XATTR_TAGBRD = "TagBoard";
        private const string XATTR_FW_VER = "FwVersion";
        private const string XATTR_BDTIME = "BuildTime";

        /// <summary>
        /// Used for default configs: project, tag and role are fixed, and the build time is
        /// BuildTimeStamp.ZERO_DATE.
        /// </summary>
        public static Firmware FromIDs(FwBoardId boardId, FwVersionId verId)
        {
            return new Firmware(boardId, verId, FwProjectId.SerialStar868, FwTagId.TelvaNix_Tag_1_2, BuildTimeStamp.ZERO_DATE, FwRoleId.Modem);
        }

        internal static Firmware FromDictionary(Dictionary<string, string> dic)
        {
            // All six attributes must be present, or the dictionary indexer throws
            // KeyNotFoundException.
            return new Firmware(
                ParseBoardId(dic[XATTR_TARGET]),
                ParseVersion(dic[XATTR_FW_VER]),
                ParseProjectId(dic[XATTR_PROJCT]),
                ParseTagName(dic[XATTR_TAGBRD]),
                ParseBuildTime(dic[XATTR_BDTIME]),
                ParseRoleId(dic[XATTR_DEVBTP]));
        }

        /// <summary>
        /// Reads only target, project and build type. The version falls back to the enum's zero
        /// value, the tag is fixed and the build time is zero.
        /// </summary>
        internal static Firmware FromDictionary_191016(Dictionary<string, string> dic)
        {
            return new Firmware(
                ParseBoardId(dic[XATTR_TARGET]),
                default(FwVersionId),
                ParseProjectId(dic[XATTR_PROJCT]),
                FwTagId.TelvaNix_Tag_1_2,
                BuildTimeStamp.ZERO_DATE,
                ParseRoleId(dic[XATTR_DEVBTP]));
        }

        public Firmware(VR_Response vr) : this(ParseBoardId(vr.TargetModule),
                ParseVersion(vr.Version),
                ParseProjectId(vr.Project),
                ParseTagId(vr.TagId),
                ParseBuildTime(vr.BuildTime),
                ParseRoleId(vr.Role))
        { }

        /// <summary>
        /// Role is not read from this response and is always Modem; the build time comes from
        /// PackagedBuildTime.
        /// </summary>
        public Firmware(VR_PmResponse vr) : this(
                ParseBoardId(vr.TargetModule),
                ParseVersion(vr.Version),
                ParseProjectId(vr.Project),
                ParseTagId(vr.TagId),
                ParseBuildTime(vr.PackagedBuildTime),
                FwRoleId.Modem)
        { }


        /// <summary>
        /// All properties are get-only, so an instance cannot change after this point.
        /// </summary>
        private Firmware(FwBoardId board, FwVersionId version, FwProjectId project, FwTagId tag, DateTime stamp, FwRoleId role)
        {
            BoardId = board;
            ProjectId = project;
            FwVersion = version;
            TagId = tag;
            BuildTime = stamp;
            RoleId = role;
        }

        public DateTime BuildTime { get; }

        public FwBoardId BoardId { get; }

        public FwVersionId FwVersion { get; }

        public FwProjectId ProjectId { get; }

        public FwRoleId RoleId { get; }

        public FwTagId TagId { get; }

        /// <summary>
        /// Only the two known boards have a name. Any other BoardId throws here, which also makes
        /// ToDictionary and ToString throw.
        /// </summary>
        public string ModuleAsText => BoardId == FwBoardId.TelvaNix868_30
            ? TELVANIX_868_30 : BoardId == FwBoardId.TelvaNix868_20
            ? TELVANIX_868_20
            : throw new ArgumentOutOfRangeException("vr.TargetModule", "Unknown Module ID");

        public string VersionAsFText => VR_Response.VersionAsFText(FwVersion);

        /// <summary>
        /// Project, build type and tag board are written as fixed names rather than from the stored
        /// ids, so the file always reads back as SerialStar-868 / Modem / TelvaNix-Tag-1.2.
        /// </summary>
        public Dictionary<string, string> ToDictionary()
        {
            return new Dictionary<string, string>
            {
                { XATTR_TARGET, ModuleAsText },
                { XATTR_PROJCT, PROJECT_NAME },
                { XATTR_DEVBTP, DEV_BUILD_TYPE },
                { XATTR_TAGBRD, TAG_BOARD_NAME },
                { XATTR_FW_VER, VersionAsFText },
                { XATTR_BDTIME, BuildTime.ToString(STAMP_FORMAT) }
            };
        }

        public override string ToString()
        {
            return string.Join(" ", ToDictionary().Values);
        }

        /// <summary>
        /// Splits at spaces into date and time, then splits the date at dots as day, month, year
        /// and the time at colons. NumberStyles.None accepts plain digits only. Fewer than two
        /// parts, or fewer than three fields in either half, throws IndexOutOfRangeException.
        /// </summary>
        private static DateTime ParseBuildTime(string text)
        {
            //08.2.0 16:57:25
            //02.8.0 0:57:25
            string[] parts = text.Split(new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            string[] dateParts = parts[0].Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            string[] timeParts = parts[1].Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

            return new DateTime(
                int.Parse(dateParts[2], NumberStyles.None),
                int.Parse(dateParts[1], NumberStyles.None),
                int.Parse(dateParts[0], NumberStyles.None),
                int.Parse(timeParts[0], NumberStyles.None),
                int.Parse(timeParts[1], NumberStyles.None),
                int.Parse(timeParts[2], NumberStyles.None));
        }

        private static DateTime ParseBuildTime(byte[] data)
        {
            // Reads the stamp from the start of the byte array.
            return BuildTimeStamp.Parse(data, 0).BuildDate;
        }

        private static FwBoardId ParseBoardId(string text)
        {
            switch (text)
            {
                case TELVANIX_868_30:
                    return FwBoardId.TelvaNix868_30;
                case TELVANIX_868_20:
                    return FwBoardId.TelvaNix868_20;
                default: 
                    throw new ArgumentOutOfRangeException("vr.TargetModule", "Unknown Module name");
            }
        }

        /// <summary>
        /// Accepts only values defined in FwBoardId, so an unknown byte cannot become a board.
        /// </summary>
        private static FwBoardId ParseBoardId(byte id)
        {
            if (!Enum.IsDefined(typeof(FwBoardId),id))
                throw new ArgumentOutOfRangeException("vr.TargetModule", "Unknown Module ID");
            return (FwBoardId)id;
        }

        private static FwProjectId ParseProjectId(string text)
        {
            switch (text)
            {
                case PROJECT_NAME:
                    return FwProjectId.SerialStar868;
                default:
                    throw new ArgumentOutOfRangeException("vr.Project", "Unknown Project name");
            }
        }

        /// <summary>
        /// Only the project id VR_PmResponse.S_DUMB_PROJECT_ID is known.
        /// </summary>
        private static FwProjectId ParseProjectId(byte id)
        {
            switch (id)
            {
                case VR_PmResponse.S_DUMB_PROJECT_ID:
                    return FwProjectId.SerialStar868;
                default:
                    throw new ArgumentOutOfRangeException("vr.Project", "Unknown Project ID");
            }
        }

        /// <summary>
        /// Only the Modem build type is known; any other name throws.
        /// </summary>
        private static FwRoleId ParseRoleId(string text)
        {
            switch (text)
            {
                case DEV_BUILD_TYPE:
                    return FwRoleId.Modem;
                default:
                    throw new ArgumentOutOfRangeException("vr.RoleId", "Unknown DevBuildType name");
            }
        }

        /// <summary>
        /// Dots are removed and the rest is read as hex, e.g. 0.1.9 becomes 019, that is 0x19 = 25,
        /// which must then be a defined FwVersionId. More than two significant hex digits overflow
        /// byte.Parse.
        /// </summary>
        private static FwVersionId ParseVersion(string text)
        {
            //0.1.9
            return ParseVersion(Byte.Parse(text.Replace(".", string.Empty), NumberStyles.HexNumber));
        }

        private static FwVersionId ParseVersion(byte id)
        {
            if (!Enum.IsDefined(typeof(FwVersionId), id))
                throw new ArgumentOutOfRangeException("vr.Version", "Unknown FW Version ID");
            return (FwVersionId)id;
        }

        private static FwTagId ParseTagName(string text)
        {
            switch (text)
            {
                case TAG_BOARD_NAME:
                    return FwTagId.TelvaNix_Tag_1_2;
                default:
                    throw new ArgumentOutOfRangeException("TagId name", "Unknown TagBoard ID");
            }
        }

        /// <summary>
        /// The text is read as a hex byte, e.g. 1A gives 26, which is then checked against FwTagId.
        /// </summary>
        private static FwTagId ParseTagId(string text)
        {
            return ParseTagId(Byte.Parse(text, NumberStyles.HexNumber));
        }

        private static FwTagId ParseTagId(byte id)
        {
            if (!Enum.IsDefined(typeof(FwTagId), id))
                throw new ArgumentOutOfRangeException("vr.TagId", "Unknown TagBoard ID");

            return (FwTagId)id;
        }
    }
}
