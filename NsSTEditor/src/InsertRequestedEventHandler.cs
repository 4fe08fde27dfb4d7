/*
 * Declares the kind of program unit being edited and the event delegate types for editor insert,
 * suggestion and tooltip requests; only the declaration and tooltip handlers carry data.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace NsSTEditor
{
    /// <summary>
    /// Values are fixed from 0 to 4, so casts to and from int stay stable if members move.
    /// </summary>
    public enum POUTYPE { Program = 0, FunctionBlock = 1, Function = 2, Variables = 3, Unknown = 4 };

    public delegate void InsertElementaryDataTypeRequestedEventHandler();

    public delegate void InsertDefinedDataTypeRequestedEventHandler();

    public delegate void InsertFunctionRequestedEventHandler();

    public delegate void VariableSuggestionRequestedEventHandler();

    public delegate void InsertFUBRequestedEventHandler();

    public delegate void InsertVariableRequestedEventHandler();

    public delegate void InsertDeclarationStringRequestedEventHandler(string declCode);

    public delegate void TooltipChangedEventHandler(TooltipChangedEventArgs e);
}
