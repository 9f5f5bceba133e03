using System;

namespace sdmsV2
{
    /// <summary>
    /// A V1 profile, kept as XML in a *.sdmsProf file in GeneralSetup.LocalPath. The MySQL
    /// password is stored encrypted with cCrypto.
    /// </summary>
    [Serializable]
    public class UserProfileSerializer
    {
        public string Name { get; set; }
        public bool UseDatabase { get; set; }
        public string MysqlServer { get; set; }
        public string MysqlDatabase { get; set; }
        public string MysqlUsername { get; set; }
        public string MysqlPassword { get; set; }
        public ImportProcess ImportAction { get; set; }
        public string LocalDMSPath { get; set; }
        public string ImportDirectory { get; set; }
    }
}
