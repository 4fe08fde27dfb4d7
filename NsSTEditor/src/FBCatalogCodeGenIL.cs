/*
 * Converts the text of a dropped structured-text prototype into an IL snippet. GenerateCode runs
 * the text through the ANTLR Prototype lexer and parser, collects the result with
 * PrototypeVisitor, and dispatches on the POU type. A function yields an LD of its first input
 * followed by the function call; a function block yields a CAL on a temporary instance; a variable
 * section yields the names of its external variables. Any other POU type yields an empty string.
 * The instance number is fixed when the object is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;

using Antlr4.Runtime.Misc;
using Antlr4.Runtime;

namespace NsSTEditor
{
    public class FBCatalogCodeGenIL
    {
        /// <summary>
        /// Set only by the constructor; GetATemporyInstance reads it without changing it, so the
        /// caller must pass a new value to get a new instance name.
        /// </summary>
        private long tempInstanceCounter;
        /// <summary>
        /// Starts at 0 and is advanced only by GetATemporyVariable, so the first name it returns is
        /// tmp1.
        /// </summary>
        private long tempVariableCounter;
        private const string tempInstancePrefix = "inst";
        private const string tempVariablePrefix = "tmp";
        private const string paramSeparator = ", ";
        private const string varSectionSeparator = " | ";

        public FBCatalogCodeGenIL(long counter)
        {
            tempVariableCounter = 0;
            tempInstanceCounter = counter;
        }

        public string GenerateCode(string text_i)
        {
            // Lexer, token stream and parser are chained over the raw text; pou() parses the whole
            // prototype as a single POU.
            PrototypeParser pp = new PrototypeParser(
                                     new CommonTokenStream(
                                          new PrototypeLexer(
                                              new AntlrInputStream(text_i))));
            PrototypeParser.PouContext context = pp.pou();

            // Use a visitor, not a walker  https://github.com/tunnelvisionlabs/antlr4/issues/117
            PrototypeVisitor pv = new PrototypeVisitor();
            pv.Visit(context);
            Prototype pt = pv.parsedPT;

            string code = "";
            // No default case, so any POU type other than these three leaves code empty.
            switch (pt.PouType)
            {
                case POUTYPE.Function:
                    code = GenerateFunctionCode(pt);
                    break;
                case POUTYPE.FunctionBlock:
                    code = GenerateFunctionBlockCode(pt);
                    break;
                case POUTYPE.Variables:
                    code = GenerateVariableSectionCode(pt);
                    break;
            }

            return code;
        }

        #region function code generation

        /// <summary>
        /// Example: function ADD with inputs IN1, IN2 and IN3, all INT, gives "LD IN1 (* INT
        /// *)\r\nADD IN2 (* INT *), IN3 (* INT *)". A function with no inputs yields just its name.
        /// </summary>
        private string GenerateFunctionCode(Prototype pt)
        {
            string code = "";
            string first = "";
            string args = "";

            if (pt.ListOfInputVariables != null && pt.ListOfInputVariables.Count > 0)
            {
                // first input parameter into accu
                InterfaceVariable input = pt.ListOfInputVariables[0];
                first = input.Name + " (* " + input.DataType + " *)";
                code += "LD " + first + "\r\n";

                // remaining parameter as list, if exist
                for (int i = 1; i < pt.ListOfInputVariables.Count; i++)
                {
                    // The separator goes before every remaining argument except the first one,
                    // which is index 1 because index 0 was loaded into the accumulator.
                    if (i > 1) args += paramSeparator;
                    InterfaceVariable v = pt.ListOfInputVariables[i];
                    args += v.Name + " (* " + v.DataType + " *)";
                }
            }

            // call of the function
            code += pt.Name;

            if (args.Length > 0)
            {
                code += " " + args;
            }

            return code;
        }

        #endregion function code generation

        #region function block call generation

        /// <summary>
        /// Generates a CAL statement for a temporary function block instance
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private string GenerateFunctionBlockCode(Prototype pt)
        {
            // CAL your_fb_instance_name(param1 := var1, param2 := var2 , param3 => , param4 =>);

            string code = "CAL ";

            // The name comes from the constructor's counter, for example inst2.
            code += GetATemporyInstance();

            code += "(";

            if (pt.ListOfInputVariables != null)
            {
                code += GenerateFUBParameterList(pt.ListOfInputVariables, false);
            }

            // The separator between inputs and in-outs is added only when both lists are
            // non-empty.
            if (pt.ListOfInputVariables != null
                && 0 < pt.ListOfInputVariables.Count
                && pt.ListOfInOutVariables != null
                && 0 < pt.ListOfInOutVariables.Count)
                code += paramSeparator;

            if (pt.ListOfInOutVariables != null)
            {
                code += GenerateFUBParameterList(pt.ListOfInOutVariables, false);
            }

            // can HW outputs be used as arguments?
            if (pt.ListOfOutputVariables != null && 0 < pt.ListOfOutputVariables.Count)
            {
                // Example: counter 2, input IN: BOOL, in-out X: INT and output Q: BOOL give "CAL
                // inst2(IN (* BOOL *) := , X (* INT *) :=  |  := Q (* BOOL *))".
                code += varSectionSeparator;

                code += GenerateFUBParameterList(pt.ListOfOutputVariables, true);
            }

            code += ")";

            return code;
        }

        #endregion function block call generation

        #region variable section declaration code generation

        /// <summary>
        /// Lists the names of the external variables.
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private string GenerateVariableSectionCode(Prototype pt)
        {
            string code = "";

            if (pt.ListOfExternalVariables != null)
            {
                // One external variable yields its bare name; with several, each name, including
                // the last, is followed by CRLF.
                bool multiValues = (1 < pt.ListOfExternalVariables.Count);
                foreach (InterfaceVariable var in pt.ListOfExternalVariables)
                {
                    code += var.Name;
                    // each on its own line
                    if (multiValues) code += "\r\n";
                }
            }

            return code;
        }

        #endregion variable section declaration code generation

        #region helpers

        /// <summary>
        /// Convert to input, in_out/output or output parameter list
        /// </summary>
        /// <param name="listOfVariables"></param>
        /// <param name="outputs"></param>
        /// <returns></returns>
        private string GenerateFUBParameterList(List<InterfaceVariable> listOfVariables, bool outputs)
        {
            // Input and in-out entries take the form "name (* type *) := " with the value left
            // blank; output entries take the form " := name (* type *)". Entries are separated by
            // ", ", decided by comparing each element with the list's first element by reference.
            string args = "";

            if (outputs)
            {
                foreach (InterfaceVariable param in listOfVariables)
                {
                    if (param != listOfVariables[0])
                    {
                        args += paramSeparator;
                    }
                    args += " := " + param.Name + " (* " + param.DataType + " *)";
                }
            }
            else
            {
                foreach (InterfaceVariable param in listOfVariables)
                {
                    if (param != listOfVariables[0])
                    {
                        args += paramSeparator;
                    }
                    args += param.Name + " (* " + param.DataType + " *) := ";
                }
            }

            return args;

        }

        /// <summary>
        /// Bypassing the need for modifying Prototype-Parser.
        /// 
        /// Use: Virtual programs of catalog function blocks have standard local variables on a fixed address.
        /// </summary>
        /// <returns></returns>
        private string GetATemporyInstance()
        {
            // Does not advance the counter, so repeated calls on one object return the same name.
            return tempInstancePrefix + tempInstanceCounter;
        }

        /// <summary>
        /// Not used currently. Bypassing the need for modifying Prototype-Parser.
        /// </summary>
        /// <returns></returns>
        private string GetATemporyVariable()
        {
            // Incremented before use, so names start at tmp1.
            tempVariableCounter = tempVariableCounter + 1;
            return tempVariablePrefix + tempVariableCounter;
        }

        #endregion helpers
    }
}
