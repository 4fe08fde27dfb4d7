using System.Collections.Generic;
using System.IO;
using System.Linq;
using Antlr4.Runtime;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using NsSTEditor;
using Xunit;

namespace Jalvolio.Tests
{
    /// <summary>
    /// The parts of the IEC text editors (NsSTEditor) that need no WPF: the prototype parser, the
    /// code generated for dropped catalog prototypes, and the folding strategies.
    /// </summary>
    public class STEditorTests
    {
        static string Data(string name)
        {
            return File.ReadAllText(Path.Combine("Data", "STEditor", name));
        }

        static PrototypeParser.PouContext Parse(string text, out PrototypeParser parser)
        {
            parser = new PrototypeParser(new CommonTokenStream(new PrototypeLexer(new AntlrInputStream(text))));
            return parser.pou();
        }

        static string[] Decls(IEnumerable<PrototypeParser.Var_declContext> decls)
        {
            return decls.Select(d => d.name().GetText() + ":" + d.typedecl().GetText()).ToArray();
        }

        [Fact]
        public void Parser_ReadsFunctionBlockPrototype()
        {
            PrototypeParser parser;
            var fb = Parse(Data("TON.proto"), out parser).functionblock();

            Assert.Equal(0, parser.NumberOfSyntaxErrors);
            Assert.Equal("TON", fb.name().GetText());
            Assert.Equal(new[] { "IN:BOOL", "PT:TIME" }, Decls(fb.var_in_section().var_decl()));
            Assert.Equal(new[] { "Q:BOOL", "ET:TIME" }, Decls(fb.var_out_section().var_decl()));
            var array = fb.var_in_out_section().var_decl(0).typedecl().array_def();
            Assert.Equal("0", array.array_indices().lower_boundary().GetText());
            Assert.Equal("9", array.array_indices().upper_boundary().GetText());
            Assert.Equal("INT", array.typename().GetText());
        }

        [Fact]
        public void Parser_ReadsFunctionPrototype()
        {
            PrototypeParser parser;
            var fun = Parse(Data("LIMIT_INT.proto"), out parser).function();

            Assert.Equal(0, parser.NumberOfSyntaxErrors);
            Assert.Equal("LIMIT_INT", fun.name().GetText());
            Assert.Equal("INT", fun.returntype().GetText());
            Assert.Equal(new[] { "MN:INT", "IN:INT", "MX:INT" }, Decls(fun.var_in_section().var_decl()));
        }

        [Fact]
        public void UnparsablePrototype_GivesNoCode()
        {
            const string text = "PROGRAM Main\nEND_PROGRAM";
            PrototypeParser parser;
            Parse(text, out parser);

            Assert.Equal(1, parser.NumberOfSyntaxErrors);
            Assert.Equal("", new FBCatalogCodeGenST(0).GenerateCode(text));
            Assert.Equal("", new FBCatalogCodeGenIL(0).GenerateCode(text));
            Assert.Equal("", new FBCatalogCodeGenSyVarEd(0).GenerateCode(text));
        }

        [Fact]
        public void CodeGenST_CallsDroppedFunctionBlockAndFunction()
        {
            Assert.Equal("inst5(IN (* BOOL *) := , PT (* TIME *) := , BUF (* ARRAY [0..9] OF INT *) :=  |  := Q (* BOOL *),  := ET (* TIME *));",
                new FBCatalogCodeGenST(5).GenerateCode(Data("TON.proto")));
            Assert.Equal("tmp1 (* INT *) := LIMIT_INT(MN (* INT *) , IN (* INT *) , MX (* INT *) );",
                new FBCatalogCodeGenST(5).GenerateCode(Data("LIMIT_INT.proto")));
        }

        [Fact]
        public void CodeGenIL_CallsDroppedFunctionBlockAndFunction()
        {
            Assert.Equal("CAL inst0(IN (* BOOL *) := , PT (* TIME *) := , BUF (* ARRAY [0..9] OF INT *) :=  |  := Q (* BOOL *),  := ET (* TIME *))",
                new FBCatalogCodeGenIL(0).GenerateCode(Data("TON.proto")));
            Assert.Equal("LD MN (* INT *)\r\nLIMIT_INT IN (* INT *), MX (* INT *)",
                new FBCatalogCodeGenIL(0).GenerateCode(Data("LIMIT_INT.proto")));
        }

        [Fact]
        public void CodeGenSyVar_DeclaresFunctionBlockInstanceOnly()
        {
            Assert.Equal("inst2 : TON;", new FBCatalogCodeGenSyVarEd(2).GenerateCode(Data("TON.proto")));
            Assert.Equal("", new FBCatalogCodeGenSyVarEd(2).GenerateCode(Data("LIMIT_INT.proto")));
        }

        [Fact]
        public void CodeGen_ListsDroppedExternalVariables()
        {
            const string text = "var_external\n  Motor1 : BOOL;\n  Speed : INT;\nEND_VAR\n";

            Assert.Equal("Motor1\r\nSpeed\r\n", new FBCatalogCodeGenST(0).GenerateCode(text));
            Assert.Equal("Motor1", new FBCatalogCodeGenIL(0).GenerateCode("VAR_EXTERNAL Motor1 : BOOL; END_VAR"));
            Assert.Equal(text, new FBCatalogCodeGenSyVarEd(0).GenerateCode(text));
        }

        [Fact]
        public void WordUnderCaret_OneCharDocumentGivesEmpty()
        {
            // Ctrl+Space or '.' with the caret before the only character of the document
            Assert.Equal("", new TextDocument("(").GetWordUnderCaret(0));
            Assert.Equal("fb.q", new TextDocument("fb.q").GetWordUnderCaret(4));
        }

        static List<int[]> Folds(IECtextEdtitorFoldingStrategy strategy, string text)
        {
            // the way the editors update their folds on each text change
            TextDocument document = new TextDocument(text);
            FoldingManager manager = new FoldingManager(document);
            strategy.UpdateFoldings(manager, document);
            return manager.AllFoldings.Select(f => new[] { f.StartOffset, f.EndOffset }).ToList();
        }

        static int[] Span(string text, string firstLine, string lastLine)
        {
            return new[] { text.IndexOf(firstLine), text.IndexOf(lastLine) + lastLine.Length };
        }

        [Fact]
        public void STFolding_FoldsNestedIfAndForBlocks()
        {
            string text = "x := 0;\nIF a THEN\n  FOR i := 1 TO 10 DO\n    IF b THEN\n      x := i;\n    END_IF;\n  END_FOR;\nEND_IF;\ny := x;\n";

            Assert.Equal(new[]
            {
                Span(text, "IF a", "\nEND_IF;"),
                Span(text, "  FOR", "END_FOR;"),
                Span(text, "    IF b", "    END_IF;"),
            }, Folds(new STFoldingStrategy(), text));
        }

        [Fact]
        public void ILFolding_FoldsMultiLineCommentsOnly()
        {
            string text = "(* multi-line\r\n   comment *)\r\nLD a\r\n(* one line *)\r\nST b\r\n";

            Assert.Equal(new[] { Span(text, "(* multi", "comment *)") }, Folds(new ILFoldingStrategy(), text));
        }

        [Fact]
        public void SyVarFolding_FoldsVarSections()
        {
            string text = "VAR_GLOBAL\n  Motor1 : BOOL; (* on *)\n  Speed : INT;\nEND_VAR\nVAR\n  x : INT;\nEND_VAR\nVAR_IN_OUT\n  buf : INT;\nEND_VAR";

            Assert.Equal(new[] { new[] { 0, text.IndexOf("END_VAR") + 7 }, Span(text, "VAR\n  x", "x : INT;\nEND_VAR"), Span(text, "VAR_IN_OUT", "buf : INT;\nEND_VAR") },
                Folds(new SyVarFoldingStrategy(), text));
        }
    }
}
