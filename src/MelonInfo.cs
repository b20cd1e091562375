using MelonLoader;
using TALBENOR.MinigunSpeeeeen;

[assembly: MelonInfo(typeof(Main), BuildInfo.Name, BuildInfo.Version, BuildInfo.Author, BuildInfo.DownloadLink)]
