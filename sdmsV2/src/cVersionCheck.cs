/*
 * Serializable data holder for one version record: version string, description, status, edit date
 * and download link, all exposed as plain read-write properties with no validation.
 */
using System;

namespace sdmsV2
{
    [Serializable]
    public class cVersionCheck
    {
        private string _version;
        private string _description;
        private versionStatus _status;
        private DateTime _editDate;
        private string _downloadLink;

        public DateTime EditDate { get => _editDate; set => _editDate = value; }
        public string Version { get => _version; set => _version = value; }
        public string Description { get => _description; set => _description = value; }
        public versionStatus Status { get => _status; set => _status = value; }
        public string DownloadLink { get => _downloadLink; set => _downloadLink = value; }

        /// <summary>
        /// The parameterless constructor lets serializers create the object before filling its
        /// properties.
        /// </summary>
        public cVersionCheck()
        {

        }
    }
}
