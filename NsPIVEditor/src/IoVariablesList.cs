namespace NsPIVEditor
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Class representing IoVariableList
    /// </summary>
    public class IoVariablesList : ObservableCollection<IoVariable>
    {
        /// <summary>
        /// Set of reserved IEC 61131-3 keywords
        /// </summary>
        private static HashSet<string> reservedKeywords = new HashSet<string>
        {
            "ABS", "ACTION", "AND", "ANY", "ANY_DATE", "ANY_NUM", "ARRAY", "AT", "ACOS", "ADD",
            "ANDN", "ANY_BIT", "ANY_INT", "ANY_REAL", "ASIN", "ATAN", "BOOL", "BY", "BUSY", "BYTE",
            "CAL", "CALCN", "CD", "CLAIM", "CONCAT", "CONSTANT", "CTD", "CTUD", "CV", "CALC", "CASE",
            "CDT", "CLK", "CONFIGURATION", "COS", "CTU", "CU", "D", "DATE_AND_TIME", "DINT", "DO", "DT",
            "DATE", "DELETE", "DIV", "DS", "DWORD", "ELSE", "ELSEIF", "END_ACTION", "END_CASE", "END_CONFIGURATION", "END_FOR",
            "END_FUNTION", "END_FUNCTION_BLOCK", "END_IF", "END_PROGRAM", "END_REPEAT", "END_RESOURCE", "END_STEP", "END_STRUCT",
            "END_TRANSITION", "END_TYPE", "END_TYPE", "END_VAR", "END_WHILE", "EN", "ENO", "EQ", "ET", "EXIT", "EXP", "EXPT",
            "FALSE", "F_EDGE", "F_TRIG", "FIND", "FOR", "FROM", "FUNCTION", "FUNCTION_BLOCK", "GE", "GT", "IF", "IN", "INITIAL_STEP",
            "INSERT", "INT", "INTERVAL", "JMP", "JMPC", "JMPCN", "L", "LD", "LDN", "LE", "LEFT", "LEN", "LIMIT", "LINT", "LN", "LOG",
            "LREAL", "LT", "LWORD", "MAX", "MID", "MIN", "MOD", "MOVE", "MUL", "MUX", "N", "NE", "NEG", "NOT", "OF", "ON", "OR", "ORN",
            "P", "PRIORITY", "PROGRAM", "PT", "PV", "Q", "Q1", "QU", "QD", "R", "R1", "R_TRIG", "READ_ONLY", "READ_WRITE", "REAL",
            "RELEASE", "REPEAT", "REPLACE", "RESOURCE", "RET", "RETAIN", "RETC", "RETCN", "RETURN", "RIGHT", "ROL", "ROR", "RS", "RTC",
            "R_EDGE", "S", "S1", "SD", "SEL", "SEMA", "SHL", "SHR", "SIN", "SINGLE", "SINT", "SL", "SQRT", "SR", "ST", "STEP", "STN", "STRING",
            "STRUCT", "SUB", "TAN", "TASK", "THEN", "TIME", "TIME_OF_DAY", "TO", "TOD", "TOF", "TON", "TP", "TRANSITION", "TRUE", "TYPE", "UDINT",
            "UINT", "ULINT", "UNTIL", "USINT", "VAR", "VAR_ACCESS", "VAR_EXTERNAL", "VAR_GLOBAL", "VAR_INPUT", "VAR_IN_OUT", "VAR_OUTPUT", "WHILE", "WITH", "WORD", "XOR", "XORN", "ELSIF", "TRUE", "END_FUNCTION"
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="IoVariablesList" /> class.
        /// </summary>
        public IoVariablesList()
        {
        }

        /// <summary>
        /// Gets a value indicating whether IsValid
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (IoVariable r in this)
                {
                    // Every name must be a valid IEC identifier and unique in the list.
                    if (!IsValidIECIdentifier(r.Name) || !this.IsUniqueIdentifier(r.Name, r))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        private string GetUniqueName()
        {
            int number = 1;
            while (this.NameExists("VAR" + number.ToString()))
            {
                number++;
            }

            return "VAR" + number.ToString();
        }

        /// <summary>
        /// Add New VAriable
        /// </summary>
        /// <param name="parentList">Parent list</param>
        public void AddNewIoVar(IoVariablesList parentList = null)
        {
            IoVariable newVariable = new IoVariable();
            newVariable.Name = this.GetUniqueName();
            this.Add(newVariable);
        }

        /// <summary>
        /// Remove IOVAriable
        /// </summary>
        /// <param name="variableName">variablename</param>
        public void RemoveIoVar(string variableName)
        {
            IoVariable variable = this.GetVariableByName(variableName);
            if (variable != null)
            {
                this.Remove(variable);
            }
        }

        /// <summary>
        /// Find IoVariable by Name
        /// </summary>
        /// <param name="name">IoVAriable Name</param>
        /// <returns>IoVariable</returns>
        public IoVariable GetVariableByName(string name)
        {
            IoVariable returnValue = null;
            foreach (IoVariable variable in this)
            {
                // Same comparison as NameExists: the case of the name is ignored.
                if (variable.Name.ToUpper() == name.ToUpper())
                {
                    returnValue = variable;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns true if IoVariable exists in list
        /// </summary>
        /// <param name="name">IoVAriale Name</param>
        /// <returns>True if it exists else False</returns>
        public bool NameExists(string name)
        {
            // The match ignores case, so "pump1" counts as existing when "PUMP1" is in the list.
            // The list's own variables are included, so a renamed variable matches its current
            // name. A null argument, or a variable whose Name is null, throws here.
            return this.Where(v => v.Name.ToUpper() == name.ToUpper()).ToList().Count > 0;
        }

        /// <summary>
        /// Valiudates IdentifierString
        /// </summary>
        /// <param name="name">Name to be validated</param>
        /// <returns>True if valid else False</returns>
        public static bool IsValidIECIdentifier(string name)
        {
            // The checks run in a fixed order and the first failure returns false. Null and empty
            // names are rejected before any character is read.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            char first = name.ElementAt(0);
            // Only a leading digit is refused. A leading underscore passes this step, so "_a" can
            // still be valid.
            if (first >= '0' && first <= '9')
            {
                return false;
            }

            // Consecutive underscores are refused anywhere in the name, for example "a__b".
            if (name.IndexOf("__") >= 0)
            {
                return false;
            }

            // Only ASCII digits, ASCII letters and underscore are allowed. Accented letters and
            // spaces make the name invalid.
            for (int i = 0; i < name.Length; i++)
            {
                char chr = name.ElementAt(i);
                if (!(chr >= '0' && chr <= '9'))
                {
                    if (!(chr >= 'a' && chr <= 'z'))
                    {
                        if (!(chr >= 'A' && chr <= 'Z'))
                        {
                            if (chr != '_')
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            // A trailing underscore is refused, so "a_" fails while "a_b" passes.
            if (name.Last() == '_')
            {
                return false;
            }

            // The keyword test uses the upper-cased name, so "ton" and "Ton" are both rejected.
            // Every entry in the keyword set must be upper case for this lookup to match.
            if (reservedKeywords.Contains(name.ToUpper()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// validates new name for uniqueness
        /// </summary>
        /// <param name="name">New name</param>
        /// <param name="variable">Variable that is beig updated</param>
        /// <returns>True for success else False</returns>
        public bool IsUniqueIdentifier(string name, IoVariable variable)
        {
            // The variable being updated does not count against its own new name.
            return !this.Any(v => v != variable && v.Name.ToUpper() == name.ToUpper());
        }
    }
}
