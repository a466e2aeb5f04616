namespace Alnonex.Framework.AddIn
{
    /// <summary>
    /// The main window as the add-in parts see it: it loads and closes the documents (add-in parts)
    /// and tells the interface language.
    /// </summary>
    public interface IAddInContainer
    {
        /// <summary>Creates the add-in part named <paramref name="name"/> and shows it as the document.</summary>
        void LoadDocument(string name);

        /// <summary>Closes the document shown now.</summary>
        void CloseDocument();

        /// <summary>Runs the load of the document shown now again, as after the login.</summary>
        void ReloadDocument();

        /// <summary>Culture name of the interface language, e.g. "zh-CN".</summary>
        string Language { get; }
    }
}
