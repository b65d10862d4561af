/*
 * Decodes the 9-byte packed reply to the VR command: five single bytes at offsets 0 to 4, then a
 * 4-byte build stamp at offsets 5 to 8. Parse checks the length, copies the stamp into its own
 * array and passes all fields to the protected constructor.
 */
using System;
using Sellezo.TelvaNix;

namespace Sellezo.SerialStarSdk
{
    /// <summary>
    /// Implements VR-at command packmode response.
    /// </summary>
    public class VR_PmResponse
    {
        public const byte S_DUMB_PROJECT_ID = (byte)'S';
        /// <summary>
        /// Equals the last field's offset of 5 plus BuildTimeStamp.PSTAMP_LENGTH of 4, and
        /// AtCommand.GetPackLength returns it for VR.
        /// </summary>
        public const byte STRUCT_LENGTH = 9;
        enum FieldSet
        {
            DCR_VERSION = 0,
            MODULE_ID = 1,
            TAG_ID = 2,
            PROJECT_ID = 3,
            FW_VERSION = 4,
            PACKAGED_TS = 5
        }

        public byte TargetModule { get; }
        public byte DescrId { get; }
        public byte Project { get; }
        public byte TagId { get; }
        public byte Version { get; }
        /// <summary>
        /// Holds the raw stamp bytes; BuildTimeStamp.Parse(PackagedBuildTime, 0) turns them into a
        /// date.
        /// </summary>
        public byte[] PackagedBuildTime { get; }

        public static VR_PmResponse Parse(byte[] data, int offset = 0)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // Example: with offset 3 the buffer needs at least 12 bytes, and shorter input throws
            // FormatException.
            if ((data.Length < (offset + STRUCT_LENGTH)))
                throw new FormatException("Unable to parse VR PMode response.");

            var pstamp = new byte[BuildTimeStamp.PSTAMP_LENGTH];

            // The copy detaches the stamp from the caller's buffer, so reusing that buffer does
            // not change this response.
            Array.Copy(data, offset + (int)FieldSet.PACKAGED_TS, pstamp, 0, pstamp.Length);

            return new VR_PmResponse(
                data[offset + (int)FieldSet.DCR_VERSION],
                data[offset + (int)FieldSet.MODULE_ID],
                data[offset + (int)FieldSet.TAG_ID],
                data[offset + (int)FieldSet.PROJECT_ID],
                data[offset + (int)FieldSet.FW_VERSION],
                pstamp);
        }

        protected VR_PmResponse(
            byte descrId,
            byte boardId,
            byte tagId,
            byte projectId,
            byte versionId,
            byte[] packagedBuildStamp)
        {
            DescrId = descrId;
            // The MODULE_ID byte becomes TargetModule.
            TargetModule = boardId;
            TagId = tagId;
            Project = projectId;
            Version = versionId;
            PackagedBuildTime = packagedBuildStamp;
        }
    }
}
