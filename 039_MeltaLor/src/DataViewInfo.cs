/*
 * Holds one data-view item: display strings for its time, type, length, mode and output, an int
 * type code, an int array of raw values, an optional in-memory image stream and a GUID, all
 * settable without checks.
 */
using System;
using System.IO;

namespace MeltaLor
{
    public class DataViewInfo
    {
        public const int DV_TEXT_DATA_TYPE	    = 0;
        public const int DV_IMAGE_DATA_TYPE     = 1;

        /// <summary>
        /// All the descriptive fields are plain public strings, so callers format the values before
        /// storing them.
        /// </summary>
        public string ItemTime;
        public int ItemType;
        public string ItemTypeDesc;
        public string ItemLength;
        public string ItemMode;
        public string SanDataOutput;

        int[] rawData = null;
        public int[] RawData
        {
            get
            {
                return rawData;
            }
            set
            {
                rawData = value;
            }
        }

        MemoryStream imgData = null;
        public MemoryStream ImageData
        {
            get
            {
                // Each read rewinds the stored stream to byte 0, so every consumer starts from the
                // beginning even if an earlier reader left the position at the end; with no stream
                // set, null is returned unchanged.
                if (imgData != null)
                {
                    imgData.Seek(0, SeekOrigin.Begin);
                }
                return imgData;
            }
            set
            {
                imgData = value;
            }
        }
        Guid _ImageGuid;
        public Guid ImageGuid
        {
            get
            {
                return _ImageGuid;
            }
            set
            {
                _ImageGuid = value;
            }
        }
    }
}
