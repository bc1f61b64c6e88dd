/*
 * Declares the contract an application host offers to add-in and customization code: main-window
 * control, opening and replacing documents and components, creating and closing interaction
 * windows, import and export with licensing checks, tool creation and add-in registration, and
 * extension points. None of these interfaces holds state; an implementation can be reached through
 * ApplicationManager.Application once Initialize has stored it. Custom properties, options pages
 * and file handlers are exposed as collections on IApplication, while panels and windows are added
 * through UICommand-based methods. Document and application shutdown each get a CancelHandler
 * event next to a plain EventHandler event.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public interface IApplication
    {
        #region main window

        IntPtr MainWindow { get; }

        void BringToFront();

        bool IsVisible { get; set; }

        #endregion

        #region file I/O

        /// <summary>
        /// Returns a collection rather than one window, so the contract allows a single path to
        /// produce several interaction windows or none.
        /// </summary>
        ICollection<IInteractionWindow> OpenDocument(string pathName, bool strictImport);

        IComponent InsertComponent(IPart parent, string pathName, bool strictImport);

        void ReplaceComponent(IComponent component, string pathName);

        /// <summary>
        /// This overload takes an in-memory part as the new source instead of a file path.
        /// </summary>
        void ReplaceComponent(IComponent component, IPart newSourcePart);

        void RetireUnusedDocuments(IDocument doc);

        #endregion

        #region window management

        IInteractionWindow CopyWindow(IInteractionWindow window);

        void CloseWindow(IInteractionWindow window);

        IInteractionWindow CreateWindow(IPart partMaster, bool visible);

        IInteractionWindow CreateWindow(IDrawingSheet sheetMaster);

        IInteractionWindow CreateEmbeddedWindow(IPart partMaster, ICustomEmbeddedWindowHandler handler);

        #endregion

        #region import / export

        string ExecutablePath { get; }

        IPart ImportPart(string pathName);

        /// <summary>
        /// The nullable version lets a caller pass no ACIS version explicitly; the two-argument
        /// overload below takes none at all.
        /// </summary>
        void Export(IDocument doc, string pathName, AcisVersionEnum? version);

        void Export(IDocument doc, string pathName);

        bool IsLicensedForImport(FileTypes fileType);

        bool IsLicensedForExport(FileTypes fileType);

        #endregion

        #region status / progress

        /// <summary>
        /// Returns a success flag alongside three out results: the numeric value, its dimension
        /// type and its value type.
        /// </summary>
        bool TryGetNamedSelectionValue(INamedSelection namedSelection, out double value,
            out DimensionType dimensionType, out DimensionValueType valueType);

        bool SetNamedSelectionValue(INamedSelection namedSelection, double value);

        void ReportStatus(string message, StatusMessageType type, Task task);

        #endregion

        #region tools / licensing

        bool CheckLicense(string name);

        void RegisterAddIn(object addIn, string assemblyPath, string typeName);

        IAddInTool CreateTool(IInteractionWindow window, IMouseHandler mouseHandler,
            IInteractionHandler interactionHandler);

        /// <summary>
        /// Options arrive as one XML string, so the caller serializes any tool settings before the
        /// call.
        /// </summary>
        IAddInTool CreateTool(IInteractionWindow window, SectionMode[] modes,
            IAddInToolCallback callback, IMouseHandler mouseHandler,
            IInteractionHandler interactionHandler, string optionsXml);

        void SetTool(IInteractionWindow window, IInteractionTool tool);

        object GetAddIn(string typeName);

        #endregion

        #region customization

        string AppTitlePrefix { get; set; }
        string AppTitleSuffix { get; set; }

        ICollection<ICustomProperty> CustomProperties { get; }

        ICollection<ICustomOptionsPage> CustomOptionsPages { get; }

        ICollection<ICustomFileOpenHandler> CustomFileOpenHandlers { get; }

        ICollection<ICustomFileSaveHandler> CustomFileSaveHandlers { get; }

        void AddCustomPanel(UICommand command, Control control, Panel companionPanel);

        void AddCustomWindow(UICommand command, Control control);

        /// <summary>
        /// Typed with CancelHandler, while ApplicationExiting uses plain EventHandler, so only this
        /// event's handler type is built for cancellation.
        /// </summary>
        event CancelHandler<EventArgs> ApplicationExitRequested;

        event EventHandler<EventArgs> ApplicationExiting;

        /// <summary>
        /// Same split as the exit events: a CancelHandler request event paired with the
        /// EventHandler-typed DocumentClosing.
        /// </summary>
        event CancelHandler<SubjectEventArgs<IDocument>> DocumentCloseRequested;

        event EventHandler<SubjectEventArgs<IDocument>> DocumentClosing;

        #endregion
    }

    public interface ICustomFileOpenHandler
    {
        string FilterName { get; }
        /// <summary>
        /// A collection here lets one open handler claim several extensions, whereas a save handler
        /// has a single FileExtension.
        /// </summary>
        ICollection<string> FileExtensions { get; }
        void OpenFile(string path);
    }

    public interface ICustomFileSaveHandler
    {
        string FilterName { get; }
        string FileExtension { get; }
        void SaveFile(string path);
    }

    public interface ICustomOptionsPage
    {
        string CommandName { get; }

        Control GetPageControl();

        /// <summary>
        /// Load, Refresh and Save take the control as an argument, so the page object need not keep
        /// a reference to it.
        /// </summary>
        void Load(Control control);
        void Refresh(Control control);
        void Save(Control control);
    }

    public interface ICustomProperty
    {
        string Category { get; }
        string Name { get; }
        bool IsReadOnly { get; }
        ICollection<string> ValidValues { get; }

        string GetValue(IEvaluation obj);
        /// <summary>
        /// The bool result lets the property report whether the string was accepted.
        /// </summary>
        bool SetValue(IEvaluation obj, string value);

        bool HasEditor { get; }
        /// <summary>
        /// The context gives the editor read and write access to the value and a way to close
        /// itself.
        /// </summary>
        Control GetEditorControl(ICustomPropertyEditorContext context);
    }

    public interface ICustomPropertyEditorContext
    {
        string Value { get; set; }
        void CloseEditor();
    }

    /// <summary>
    /// Values for the companionPanel argument of AddCustomPanel.
    /// </summary>
    public enum Panel
    {
        Structure,
        Selection,
        Layers,
        Groups,
        Views,
        Options,
        Properties,
    }
}
