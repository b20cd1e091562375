namespace TALBENOR.MinigunSpeeeeen
{
    /// <summary>
    /// Metadata read by MelonLoader; Name and Version must be set, the others may be null.
    /// </summary>
    public static class BuildInfo
    {
        public const string Name = "Minigun Speeeeen"; // Name of the Mod.  (MUST BE SET)
        public const string Author = "BriroNor"; // Author of the Mod.  (Set as null if none)
        public const string Company = null; // Company that made the Mod.  (Set as null if none)
        public const string Version = "1.1"; // Version of the Mod.  (MUST BE SET)
        public const string DownloadLink = null; // Download Link for the Mod.  (Set as null if none)
    }
}
