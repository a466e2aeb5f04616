using System.Reflection;

// The client's version (system status and the main window caption read Application.ProductVersion;
// the update check's Versioninfo.xml names 1.0.0.0).
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: AssemblyInformationalVersion("1.0.0.0")]
