using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.IO;
using System.Xml;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using ICSharpCode.AvalonEdit.Document;
using System.Windows;
using System.Collections;
using ICSharpCode.AvalonEdit.Search;
using ICSharpCode.AvalonEdit.Snippets;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Folding;

using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using System.Resources;

namespace NsSTEditor
{
  internal class InterfaceVariable
  {
    public string Name;
    public string DataType;

  }

  internal class Prototype
  {
    public POUTYPE PouType;
    public string Name;
    public string ReturnType;
    public List<InterfaceVariable> ListOfInputVariables;
    public List<InterfaceVariable> ListOfInOutVariables;
    public List<InterfaceVariable> ListOfOutputVariables;
    public List<InterfaceVariable> ListOfExternalVariables;
  }

  internal class PrototypeVisitor : PrototypeBaseVisitor<Object>
  {
    public Prototype parsedPT;

    public override Object VisitPou(PrototypeParser.PouContext context)
    {
      parsedPT = new Prototype();
      var func = context.function();
      var fub = context.functionblock();
      var varsection = context.var_ext_section();

      if (func != null)
      {
        parsedPT.PouType = POUTYPE.Function;
        parsedPT.Name = func.name().GetText();
        parsedPT.ReturnType = func.returntype().GetText();
       var inputs= func.var_in_section();
       if (inputs != null)
       {
         var varlist = inputs.var_decl();

         parsedPT.ListOfInputVariables = new List<InterfaceVariable>();
         foreach (var var in varlist)
         {
           InterfaceVariable iv = new InterfaceVariable();
           iv.Name = var.name().GetText();
           iv.DataType = GetDataTypeString(var);
           parsedPT.ListOfInputVariables.Add(iv);
         }
       }
      }
      else if (fub != null)
      {
        parsedPT.PouType = POUTYPE.FunctionBlock;
        parsedPT.Name = fub.name().GetText();
        var inputs = fub.var_in_section();
        if (inputs != null)
        {
          var varlist = inputs.var_decl();

          parsedPT.ListOfInputVariables = new List<InterfaceVariable>();
          foreach (var var in varlist)
          {
            InterfaceVariable iv = new InterfaceVariable();
            iv.Name = var.name().GetText();
            iv.DataType = GetDataTypeString(var);
            parsedPT.ListOfInputVariables.Add(iv);
          }
        }
        var inouts = fub.var_in_out_section();
        if (inouts != null)
        {
          var varlist = inouts.var_decl();

          parsedPT.ListOfInOutVariables = new List<InterfaceVariable>();
          foreach (var var in varlist)
          {
            InterfaceVariable iv = new InterfaceVariable();
            iv.Name = var.name().GetText();
            iv.DataType = GetDataTypeString(var);
            parsedPT.ListOfInOutVariables.Add(iv);
          }
        }
        var outputs = fub.var_out_section();
        if (outputs != null)
        {
          var varlist = outputs.var_decl();

          parsedPT.ListOfOutputVariables = new List<InterfaceVariable>();
          foreach (var var in varlist)
          {
            InterfaceVariable iv = new InterfaceVariable();
            iv.Name = var.name().GetText();
            iv.DataType = GetDataTypeString(var);
            parsedPT.ListOfOutputVariables.Add(iv);
          }
        }
      }
      else if (varsection != null) // Global Variables 
      {
        parsedPT.PouType = POUTYPE.Variables;
        var varlist = varsection.var_decl();
        {
          parsedPT.ListOfExternalVariables = new List<InterfaceVariable>();
          foreach (var var in varlist)
          {
            InterfaceVariable iv = new InterfaceVariable();
            iv.Name = var.name().GetText();
            iv.DataType = GetDataTypeString(var);
            parsedPT.ListOfExternalVariables.Add(iv);
          }
        }
      }
      else
      {
        Console.WriteLine("unknown POU!");
      }

      return parsedPT;
    }

    private string GetDataTypeString(PrototypeParser.Var_declContext declContext)
    {
      string dtString = "";

      //typedecl --> typename, array_def, string_decl
      var array = declContext.typedecl().array_def();

      if (array != null)
      {
        // ARRAY [0..10] OF varxy;
        var indices = array.array_indices();
        var minIndex = indices.lower_boundary();
        var maxIndex = indices.upper_boundary();

        var mi = minIndex.GetText();
        var ma = maxIndex.GetText();

        dtString = "ARRAY [" + mi + ".." + ma + "] OF " + array.typename().GetText();
      }
      else
      {
        dtString = declContext.typedecl().GetText();
      }


      return dtString;
    }
  }

  /// <summary>
  /// An editor for Structured Text (ST).
  /// </summary>
  public class STEditor : BaseEditor
  {
    long tempInstanceCounter;

    public STEditor() : base()
    {
      // resource stream for the file containing the rules for syntax highlighting
      System.Xml.XmlDocument xshd_doc = new System.Xml.XmlDocument();
      using (System.IO.Stream rs_xshd = this.GetType().Assembly.GetManifestResourceStream("NsSTEditor.ST-Mode.xshd"))
      {
        xshd_doc.Load(rs_xshd);
      }
      XmlNamespaceManager nsmgr_xshd = new XmlNamespaceManager(xshd_doc.NameTable);
      nsmgr_xshd.AddNamespace("p", "http://icsharpcode.net/sharpdevelop/syntaxdefinition/2008");

      // find all nodes...
      foreach (XmlElement color in xshd_doc.SelectNodes("/p:*/p:Color", nsmgr_xshd))
      {
        string val = (string)GetSetting(color.GetAttribute("name"), "");
        if (val.Length > 0)
        {
          color.SetAttribute("foreground", val);
        }
      }
      //...and failing a config setting for attribute foreground, use the settings from the xshd file

      System.IO.MemoryStream ms = new System.IO.MemoryStream();
      xshd_doc.Save(ms);
      ms.Flush();
      ms.Position = 0;
      using (var reader = new XmlTextReader(ms))
      {
        SyntaxHighlighting = HighlightingLoader.Load(reader, HighlightingManager.Instance);
      }

      DataObject.AddPastingHandler(this, OnPaste);
      tempInstanceCounter = 0;
      LocalFoldingStrategy = new STFoldingStrategy();
      StartOutlining();

    }

    public void OnPaste(object sender, DataObjectPastingEventArgs e)
    {
      if (e.IsDragDrop)
      {
        if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
          return;
        string oldText = (string)e.SourceDataObject.GetData(DataFormats.UnicodeText);

        // remove comments
        int idxVar = oldText.IndexOf("VAR_EXT");
        int idxStart = oldText.IndexOf("(*", 0);
        int idxEnd = oldText.IndexOf("*)", 0);
        if (idxVar > -1)
        {
          while (idxStart > -1 && idxEnd > -1 && idxEnd > idxStart)
          {
            oldText = oldText.Remove(idxStart, idxEnd - idxStart + 2);
            idxStart = oldText.IndexOf("(*", 0);
            idxEnd = oldText.IndexOf("*)", 0);
          }
        }

        string newText = new FBCatalogCodeGenST(tempInstanceCounter++).GenerateCode(oldText);

        if (newText.Length > 0)
        {
          DataObject dataObject = new DataObject();
          dataObject.SetData(DataFormats.UnicodeText, newText);
          e.DataObject = dataObject;
        }
      }
    }

    override protected void CheckSnippetInsertion()
    {

      int caretOffset = this.CaretOffset;
      DocumentLine line = this.Document.GetLineByOffset(caretOffset);
      string lineText = this.Document.GetText(line.Offset, line.Length);
      string trimmedText = lineText.Trim('\t', ';', ' ');
      string prefix = lineText.Substring(0, lineText.IndexOf(trimmedText)).Trim(';');
      string snippetText = "";
      int newPosition = 0;
      int newSelection = 0;

      //for(i := 0 to 10 by 1 do
      //  (*code*);
      //end_for;
      if (0 == string.Compare(trimmedText, "for", true))
      {
        snippetText = prefix + "FOR (* index *) := (* mini *) TO (* maxi *) BY (* step *) DO\r\n" +
                        prefix + "\t(* place your code here *);\r\n" +
                        prefix + "END_FOR;\r\n";
        newPosition = prefix.Length + 4;
        newSelection = 11;
      }
      //while(bla) do
      //  (*code*);
      //end_while;
      else if (0 == string.Compare(trimmedText, "while", true))
      {
        snippetText = prefix + "WHILE (* boolean expression *) DO\r\n" +
                         prefix + "\t(*place your code here *);\r\n" +
                        prefix + "END_WHILE;\r\n";
        newPosition = prefix.Length + 6;
        newSelection = 24;
      }
      //repeat
      //  (*code*);
      //until (bla)
      //end_repeat;
      else if (0 == string.Compare(trimmedText, "repeat", true))
      {
        snippetText = prefix + "REPEAT\r\n" +
                        prefix + "\t(* place your code here *);\r\n" +
                        prefix + "UNTIL (* boolean expression *)\r\n" +
                        prefix + "END_REPEAT;\r\n";
        newPosition = prefix.Length + prefix.Length + 8;
        newSelection = 26;
      }
      //if then
      //  (*code*)
      //else
      //  (*code*)
      //end_if;
      else if (0 == string.Compare(trimmedText, "if", true))
      {
        snippetText = prefix + "IF (* boolean expression *) THEN\r\n" +
                        prefix + "\t(* place your code here *);\r\n" +
                        prefix + "ELSIF (* boolean expression *) THEN\r\n" +
                        prefix + "\t(* place your code here *);\r\n" +
                        prefix + "ELSE\r\n" +
                        prefix + "\t(* place your code here *);\r\n" +
                        prefix + "END_IF;\r\n";
        newPosition = prefix.Length + 3;
        newSelection = 24;
      }

      else if (0 == string.Compare(trimmedText, "case", true))
      {
        snippetText = prefix + "CASE (* integer expression *) OF\r\n" +
                        prefix + "\t1: (* place your code here *);\r\n" +
                        prefix + "ELSE\r\n" +
                        prefix + "\t(* place your code here *);\r\n" +
                        prefix + "END_CASE;\r\n";
        newPosition = prefix.Length + 5;
        newSelection = 24;
      }


      if (0 < snippetText.Length)
      {

        this.TextArea.Document.Replace(line.Offset, line.Length, snippetText);
        this.SelectionStart = line.Offset + newPosition;
        this.SelectionLength = newSelection;

      }
    }


    override protected void CheckAutoIndent()
    {
      DocumentLine actuallLine = this.Document.GetLineByOffset(this.CaretOffset);

      if (actuallLine.LineNumber > 1)
      {
        DocumentLine previousLine = this.Document.GetLineByNumber(actuallLine.LineNumber - 1);
       
        string lineText = this.Document.GetText(previousLine.Offset, previousLine.Length);
        lineText = lineText.ToUpper();
        string trimmedText = lineText.Trim('\t', ' ');

        bool indent = (trimmedText.StartsWith("IF ") || trimmedText.StartsWith("IF\t"));
        indent |= (trimmedText.StartsWith("ELSIF ") || trimmedText.StartsWith("ELSIF\t") || trimmedText.StartsWith("ELSIF\r") || trimmedText.Equals("ELSIF"));
        indent |= (trimmedText.StartsWith("ELSE ") || trimmedText.StartsWith("ELSE\t") || trimmedText.StartsWith("ELSE\r") || trimmedText.Equals("ELSE"));
        indent |= (trimmedText.StartsWith("CASE ") || trimmedText.StartsWith("CASE\t"));
        indent |= (trimmedText.StartsWith("REPEAT ") || trimmedText.StartsWith("REPEAT\t") || trimmedText.StartsWith("REPEAT\r") || trimmedText.Equals("REPEAT"));
        indent |= (trimmedText.StartsWith("UNTIL ") || trimmedText.StartsWith("UNTIL\t"));
        indent |= (trimmedText.StartsWith("WHILE ") || trimmedText.StartsWith("WHILE\t"));
        indent |= (trimmedText.StartsWith("FOR ") || trimmedText.StartsWith("FOR\t"));

        if (indent)
        {
          string prefix = lineText.Substring(0, lineText.IndexOf(trimmedText)) + "\t" + this.Document.GetText(actuallLine.Offset, actuallLine.Length).Trim('\t', ' ');
          this.TextArea.Document.Replace(actuallLine.Offset, actuallLine.Length, prefix);
          this.TextArea.Caret.Column = actuallLine.EndOffset;
        }

      }
    }


  }


  public class FBCatalogCodeGenST
  {
    long tempInstanceCounter;
    long tempVariableCounter;
    const string tempInstancePrefix = "inst";
    const string tempVariablePrefix = "tmp";
    const string paramSeparator = ", ";
    const string varSectionSeparator = " | ";

    public FBCatalogCodeGenST(long counter)
    {
      tempVariableCounter = 0;
      tempInstanceCounter = counter;
    }

    public string GenerateCode(string text_i)
    {

      AntlrInputStream stream = new AntlrInputStream(text_i);
      PrototypeLexer lexer = new PrototypeLexer(stream);
      CommonTokenStream cts = new CommonTokenStream(lexer);
      PrototypeParser parser = new PrototypeParser(cts);

      var pou = parser.pou();

      var visitor = new PrototypeVisitor();
      visitor.Visit(pou);

      Prototype pt = visitor.parsedPT;

      string text_o = "";      
      switch (pt.PouType)
      {
        case (POUTYPE.Function):
           text_o = GenerateFunctionCode(pt);
          break;
        case (POUTYPE.FunctionBlock):
          text_o = GenerateFunctionBlockCode(pt);
          break;
        case (POUTYPE.Variables):
          text_o = GenerateVariableSectionCode(pt);
          break;
        default:
          break;
      }

        return text_o;
    }

    string GenerateFunctionCode(Prototype pt)
    {
      string s = "";
      s = s + GetATemporyVariable() + " (* " + pt.ReturnType + " *) := ";
      s = s + pt.Name;
      s = s + "(";
      if(null!= pt.ListOfInputVariables)
      {
        foreach(var e in pt.ListOfInputVariables)
        {
          if(e != pt.ListOfInputVariables[0])
          {
            s = s + paramSeparator;
          }
          s = s + e.Name + " (* " + e.DataType + " *) ";
        }
      }
      s = s + ");";
      
      return s;
    }

    string GenerateFunctionBlockCode(Prototype pt)
    {
      string s = "";

      s = GetATemporyInstance();

      s = s + "(";
      if (null != pt.ListOfInputVariables)
      {
        s = s + GenerateFUBParameterList(pt.ListOfInputVariables, false);
      }

      if (null != pt.ListOfInputVariables && 0 < pt.ListOfInputVariables.Count && 
        null != pt.ListOfInOutVariables && 0 < pt.ListOfInOutVariables.Count)
      {
        s = s + paramSeparator;
      }

      if (null != pt.ListOfInOutVariables)
      {
        s = s + GenerateFUBParameterList(pt.ListOfInOutVariables, false);
      }

      if (null != pt.ListOfOutputVariables && 0 < pt.ListOfOutputVariables.Count)
      {
        s = s + varSectionSeparator;
        s = s + GenerateFUBParameterList(pt.ListOfOutputVariables, true);
      }
      s = s + ");";

      return s;
    }

    string GenerateVariableSectionCode(Prototype pt) // Global Variables 
    {
      string s = "";

      if (null != pt.ListOfExternalVariables)
      {
        bool lineBreak = (pt.ListOfExternalVariables.Count > 1) ? true : false;
        foreach (InterfaceVariable var in pt.ListOfExternalVariables)
        {
          s = s + var.Name;
            if(lineBreak)
              s = s + "\r\n";
        }
      }

      return s;
    }

    string GenerateFUBParameterList(List<InterfaceVariable> listOfVariables, bool outputs)
    {
      string s = "";

      if (outputs)
      {
        foreach (var e in listOfVariables)
        {
          if (e != listOfVariables[0])
          {
            s = s + paramSeparator;
          }
          s = s + " := " + e.Name + " (* " + e.DataType + " *)";
        }
      }
      else
      {
        foreach (var e in listOfVariables)
        {
          if (e != listOfVariables[0])
          {
            s = s + paramSeparator;
          }
          s = s + e.Name + " (* " + e.DataType + " *) := ";
        }
      }

      return s;
    }

    string GetATemporyInstance()
    {
      return tempInstancePrefix + tempInstanceCounter;
    }

    string GetATemporyVariable()
    {
      tempVariableCounter++;
      return tempVariablePrefix + tempVariableCounter;
    }

  }

  public class STFoldingStrategy : IECtextEdtitorFoldingStrategy
  {
    public override IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, TextReader reader, out int firstErrorOffset)
    {
      bool lfOnly = document.Text.Contains("\r") ? false : true;
      Stack<IECtextEditorFoldStart> stack = new Stack<IECtextEditorFoldStart>();
      List<NewFolding> newFoldings = new List<NewFolding>();

      try
      {
        string s = reader.ReadLine();
        int lineStartaddress = 0;
        int lineAddress = 0;
        bool comment = false;
        while (s != null)
        {

          //trim off tabs and spaces at front of string
          string trimmedString = s.TrimStart('\t', ' ');
          // to make comparison easier convert to upper char
          trimmedString = trimmedString.ToUpper();

          if (!comment)
          {
            if (trimmedString.StartsWith("IF ") || trimmedString.StartsWith("IF\t") ||
                trimmedString.StartsWith("CASE ") || trimmedString.StartsWith("CASE\t") ||
                trimmedString.StartsWith("REPEAT ") || trimmedString.StartsWith("REPEAT\t") ||
                trimmedString.StartsWith("WHILE ") || trimmedString.StartsWith("WHILE\t") ||
                trimmedString.StartsWith("FOR ") || trimmedString.StartsWith("FOR\t") ||
                trimmedString.StartsWith("(*") && !trimmedString.Contains("*)")) // partial comment
            {
              IECtextEditorFoldStart elt = CreateElementFoldStart(s, lineAddress, lineStartaddress);
              stack.Push(elt);

              if (trimmedString.StartsWith("(*"))
              {
                comment = true;
              }

              // check for one-line-element.
              if (trimmedString.Contains("END_IF"))
              {
                IECtextEditorFoldStart o = stack.Pop();
                if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("IF"))
                {
                  CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
                }
              }
              if (trimmedString.Contains("END_CASE"))
              {
                IECtextEditorFoldStart o = stack.Pop();
                if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("CASE"))
                {
                  CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
                }
              }

              if (trimmedString.Contains("END_REPEAT"))
              {
                IECtextEditorFoldStart o = stack.Pop();
                if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("REPEAT"))
                {
                  CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
                }
              }

              if (trimmedString.Contains("END_WHILE"))
              {
                IECtextEditorFoldStart o = stack.Pop();
                if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("WHILE"))
                {
                  CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
                }
              }

              if (trimmedString.Contains("END_FOR"))
              {
                IECtextEditorFoldStart o = stack.Pop();
                if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("FOR"))
                {
                  CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
                }
              }
            }
            else if (trimmedString.StartsWith("END_IF"))
            {
              IECtextEditorFoldStart o = stack.Pop();
              if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("IF"))
              {
                CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
              }
            }
            else if (trimmedString.StartsWith("END_CASE"))
            {
              IECtextEditorFoldStart o = stack.Pop();
              if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("CASE"))
              {
                CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
              }
            }
            else if (trimmedString.StartsWith("END_REPEAT"))
            {
              IECtextEditorFoldStart o = stack.Pop();
              if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("REPEAT"))
              {
                CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
              }
            }

            else if (trimmedString.StartsWith("END_WHILE"))
            {
              IECtextEditorFoldStart o = stack.Pop();
              if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("WHILE"))
              {
                CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
              }
            }
            else if (trimmedString.StartsWith("END_FOR"))
            {
              IECtextEditorFoldStart o = stack.Pop();
              if (null != o && o.Name.TrimStart('\t', ' ').ToUpper().StartsWith("FOR"))
              {
                CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
              }
            }
          }
          // test for end of block comment
          if (trimmedString.Contains("*)") && !trimmedString.Contains("(*"))
          {
            IECtextEditorFoldStart o = stack.Pop();
            if (null != o && o.Name.TrimStart('\t', ' ').StartsWith("(*"))
            {
              CreateElementFold(newFoldings, lineAddress, lineStartaddress + s.Length, o);
              comment = false;
            }
          }

          lineStartaddress = lineStartaddress + s.Length + 1;
          if (!lfOnly)
          {
            lineStartaddress = lineStartaddress + 1;
          }

          lineAddress = lineAddress + 1;
          s = reader.ReadLine();

        }

        firstErrorOffset = -1;
      }
      catch (Exception)
      {
        firstErrorOffset = 0;
      }

      newFoldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));

      int count = newFoldings.Count;
      if (count > 0 && newFoldings[count - 1].EndOffset > document.Text.Length)
      {
        newFoldings[count - 1].EndOffset = document.Text.Length;
      }
      return newFoldings;
    }
  }

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public class STStringTable
  {
    private static System.Resources.ResourceManager resourceMan;

    private static System.Globalization.CultureInfo resourceCulture;

    internal STStringTable()
    {
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if ((resourceMan == null))
        {
          System.Resources.ResourceManager temp = new System.Resources.ResourceManager("NsSTEditor.STStringTable", typeof(STStringTable).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public static System.Globalization.CultureInfo Culture
    {
      get
      {
        return resourceCulture;
      }
      set
      {
        resourceCulture = value;
      }
    }
    public static string CONTEXT_COPY
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_COPY", resourceCulture);
      }
    }

    public static string CONTEXT_CUT
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_CUT", resourceCulture);
      }
    }

    public static string CONTEXT_DECLARE_VAR
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_DECLARE_VAR", resourceCulture);
      }
    }

    public static string CONTEXT_DEFINED_DTS
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_DEFINED_DTS", resourceCulture);
      }
    }

    public static string CONTEXT_ELEMENTARY_DTS
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_ELEMENTARY_DTS", resourceCulture);
      }
    }

    public static string CONTEXT_FIND
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_FIND", resourceCulture);
      }
    }

    public static string CONTEXT_FUBS
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_FUBS", resourceCulture);
      }
    }

    public static string CONTEXT_INSERT_FUB
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_INSERT_FUB", resourceCulture);
      }
    }

    public static string CONTEXT_INSERT_FUN
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_INSERT_FUN", resourceCulture);
      }
    }

    public static string CONTEXT_INSERT_VAR
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_INSERT_VAR", resourceCulture);
      }
    }

    public static string CONTEXT_PASTE
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_PASTE", resourceCulture);
      }
    }

    public static string CONTEXT_REDO
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_REDO", resourceCulture);
      }
    }

    public static string CONTEXT_REPLACE
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_REPLACE", resourceCulture);
      }
    }

    public static string CONTEXT_SELECT_ALL
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_SELECT_ALL", resourceCulture);
      }
    }

    public static string CONTEXT_TOGGLE_BM
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_TOGGLE_BM", resourceCulture);
      }
    }

    public static string CONTEXT_UNDO
    {
      get
      {
        return ResourceManager.GetString("CONTEXT_UNDO", resourceCulture);
      }
    }
  }
}
