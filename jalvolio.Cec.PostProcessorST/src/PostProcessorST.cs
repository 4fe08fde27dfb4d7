using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.IO;

namespace jalvolio.Cec.PostProcessorST
{
    public class PostProcessorST
    {
        // allCauses and allEffects holds all informations of causes and effects from the matrix file in structured form.
        private VerboseOutput verboseOutput;         // This object is for console output
        private List<PoCause> allCauses;             // This list is for causes
        private List<PoEffect> allEffects;           // This list is for effects
        private List<PoRowIntersection> allIntersections;
        private Stream variablenStream;      // Stream of imported vaiables
        private Stream configStream;         // Stream of the configuration
        private Stream matrixStream;

        public PostProcessorST()
        { }

        /// <summary>
        /// To initialize the PostProcessorST and make extraction of the matrix-data, the variables-data and the configuration-data into a simple data structure.
        /// The data are accessible from the object
        /// </summary>
        /// <param name="matrixStream"> XML-data-stream of the matrix-file </param>
        /// <param name="varStream"> XML-data-stream of the variables-file </param>
        /// <param name="configStream"> XML-data-stream of the configuration-file </param>
        /// <returns></returns>
        public bool Initialize(Stream matrixStream,
                                Stream varStream,
                                Stream configStream)
        {
            // Only the matrix stream is read here. The variable and configuration streams are just
            // stored. Any parsing exception is reported to the console and turns into false.
            try
            {
                this.matrixStream = matrixStream;
                this.variablenStream = varStream;
                this.configStream = configStream;

                PoXmlReader poXmlReader = new PoXmlReader(); //Xml-Reader

                poXmlReader.SetSource(matrixStream); // Set the matrix-data-stream for the Xml-reader
                allCauses = poXmlReader.GetAllCauses(); // Generate a simple structured list in order to be able to handle the information during the process
                allEffects = poXmlReader.GetAllEffects(); // ""
                allIntersections = poXmlReader.GetAllIntersections(); // ""
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Exception caught during initializing new instance of PostProcessorST", e);
                return false; // Initialization failed, return false.
            }

            return true; // Initialization was successful.
        }


        // Local variables of the PostProcessorST:
        private string outputSTData = string.Empty;
        private string varDeklarationSTcode = string.Empty;        // text string to save all variable declarations
        private string causeOutputSTcode = string.Empty;           // text string to save the cause state equations
        private string internalEffectSTcode = string.Empty;        // text string to save all effect logic internal
        private string outputTagsSTcode = string.Empty;            // text string to save all cause-effect equations
        private string causeEqualeffect = string.Empty;
        private string errorData = string.Empty;                   // errorData
        private string varDeklarationGlobalSTcode = string.Empty;  // text string to declaration global IO variables
        private string varDeklarationGlobalExternalSTcode = string.Empty;  // text string to declaration global external IO variables

        # region helpers
        /// <summary>
        /// Some helpful constants to make the process better to read and to understand.
        /// With these methods there is no need for a new-line or tab character after every instruction.
        /// Additionally, the tab character needed for the nested condition statements is integrated in the constant.
        /// Data types are also declared as constants.
        /// </summary>
        string COUNTER = "_Counter";
        string FLAG_S = "_Flag_S";
        string LASTFLAG_S = "_LASTFLAG_S";
        string FUNCTION_STATE = "_FunctionState";
        string TIMING = "_Timing";
        string LOCAL = "_local";

        string ENDOFLINE = ";\r\n";
        string INT = " : INT";
        string BOOL = " : BOOL";
        string SPACETAB = "   ";

        #endregion

        /// <summary>
        /// This method is for executing the post-processing
        /// </summary>
        /// <param name="outputStream"> this data-stream holds the data of the output file. </param>
        /// <param name="errorStream"> this stream is for error output. </param>
        /// <returns></returns>
        public bool ExecutePostProcessorST(Stream outputStream, Stream errorStream, ref string errorString)
        {
            // Each run generates the code anew.
            outputSTData = varDeklarationSTcode = causeOutputSTcode = internalEffectSTcode = outputTagsSTcode = causeEqualeffect
                = errorData = varDeklarationGlobalSTcode = varDeklarationGlobalExternalSTcode = string.Empty;

            // Generate the needed variable declarations.
            if (!CreateVariables())
            {
                // error output for windows-message-box
                errorData += "\nError during generating the local Variables";
                // error output for console
                if (errorStream != null)
                {
                    // Closing the writer also closes errorStream.
                    StreamWriter streamWriter = new StreamWriter(errorStream);
                    streamWriter.Write(errorData);
                    streamWriter.Close();
                }
                else if (errorString != null)
                {
                    errorString = errorString + errorData;
                }
                      
                return false; // Creating the variables failed, return false.
            }

            // Generate the states of the causes.
            if (!createCauseStatus())
            {
                // error output for windows-message-box
                errorData += "\nError during generating the InternalCause-Output";
                // error output for console
                if (errorStream != null)
                {
                    StreamWriter streamWriter = new StreamWriter(errorStream);
                    streamWriter.Write(errorData);
                    streamWriter.Close();
                }
                else if (errorString != null)
                {
                    errorString = errorString + errorData;
                }

                return false; // Creating the cause states failed, return false.
            }
            
            // Generate the states of the effects.
            if (!createEffectStatus())
            {
                // error output for windows-message-box
                errorData += "\nError during generating the InternalEffect-State";
                // error output for console
                if (errorStream != null)
                {
                    StreamWriter streamWriter = new StreamWriter(errorStream);
                    streamWriter.Write(errorData);
                    streamWriter.Close();
                }
                else if (errorString != null)
                {
                    errorString = errorString + errorData;
                }

                return false; // Creating the effect states failed, return false.
            }

            // Assign the outputs.
            if (!createOutputVariablen())
            {
                // error output for windows-message-box
                errorData += "\nError during generating the OutputVariables";
                // error output for console
                if (errorStream != null)
                {
                    StreamWriter streamWriter = new StreamWriter(errorStream);
                    streamWriter.Write(errorData);
                    streamWriter.Close();
                }
                else if (errorString != null)
                {
                    errorString = errorString + errorData;
                }

                return false; // Creating the outputs failed, return false.
            }

            // If no output stream is given, the program name stays empty.
            string outputFileName = string.Empty;
            // Next, create the complete STL text file and generate the corresponding data.

            // Define the name of the program
            if (outputStream != null)
            {
                // outputStream must be a FileStream, otherwise this cast throws. The program name
                // is the file name without folder or extension, so C:\out\Plant1.st gives Plant1.
                FileStream outputFileStream = (FileStream)outputStream; // outputStream as a FileStream, for its file name
                string outputPath = outputFileStream.Name; // complete filename of the output file
                outputFileName = outputPath.Substring(0, outputPath.LastIndexOf('.'));
                outputFileName = outputFileName.Substring(outputFileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            }

            // First add the program name to the program.
            outputSTData += "PROGRAM ";
            outputSTData += outputFileName + "\r\n\r\n";

            // To outputSTData add declaration of IO variables
            outputSTData += "VAR_EXTERNAL\r\n";
            outputSTData += varDeklarationGlobalExternalSTcode;
            outputSTData += "END_VAR\r\n\r\n\r\n";

            // To outputSTData add all declarated variables.
            outputSTData += "VAR\r\n";
            outputSTData += varDeklarationSTcode;
            outputSTData += "END_VAR\r\n\r\n\r\n";

            // To outputSTData generated code for causeOutput
            outputSTData += causeEqualeffect;
            outputSTData += causeOutputSTcode;

            // To outputSTData generated code for internalEffect
            outputSTData += internalEffectSTcode;

            // To outputSTData generated code for outputTags
            outputSTData += outputTagsSTcode;
                       
            // To outputSTData generated code for POU-end
            outputSTData += "END_PROGRAM\r\n";

            // The writer is closed here, which also closes outputStream. Without an output stream
            // nothing is written; the sections stay readable through the getters below.
            if (outputStream != null)
            {
                StreamWriter writer = new StreamWriter(outputStream);
                writer.Write(outputSTData);
                writer.Close();
            }


            return true;
        }

        /// <summary>
        /// Generate local variables section
        /// This methode is for testing
        /// </summary>
        /// <returns></returns>
        public string GetVariableSection()
           {
            string localVarSection = "VAR\r\n";
            localVarSection += varDeklarationSTcode;
            localVarSection += "END_VAR\r\n";

            return localVarSection;

           }

           /// <summary>
           /// Generate variable section with global external IO variables
           /// This method is to testing
           /// </summary>
           /// <returns></returns>
           public string GetVariableIODefinition()
           {
               string varGlobal = "VAR_GLOBAL\r\n";
               varGlobal += varDeklarationGlobalSTcode;
               varGlobal += "END_VAR\r\n";

               return varGlobal;
           }

        
        /// <summary>
        /// Generate the variables needed  and save them to be called from text string varDeklarationSTcode
        /// </summary>
        /// <returns></returns>
        private bool CreateVariables()
        {
            // Collect variables names in a vector and generate the IO variables
            List<string> variableName = new List<string>();
            List<string> localName = new List<string>();

            varDeklarationGlobalSTcode += "(* declaration of IO variables *)\r\n";
            varDeklarationGlobalExternalSTcode += "(* declaration of all global external variables *)\r\n";
            varDeklarationSTcode += "(* declaration of all local variables *)\r\n";

            // Collect for each cause in the matrix:
            foreach (PoCause aktualCause in allCauses)
            {
                // IO variables
                foreach(PoVariable varItem in aktualCause.Varlist)
                {
                    // Cause variables that are also outputs of an enabled effect tag are declared
                    // by the effect loop below as %Q.
                    if (varItem.Enabled && !allEffects.Any(e => e.Varlist.Any(v => v.Enabled && v.VariableName == varItem.VariableName)))
                    {
                        string varItemName = varItem.VariableName;
                        
                        // A variable name is declared once, even if several causes or effects use
                        // it. The first occurrence decides its datatype and address.
                        if(!variableName.Contains(varItemName))
                        {
                            variableName.Add(varItemName);

                            varDeklarationGlobalExternalSTcode += varItemName + " : " + varItem.Datatype + ENDOFLINE;

                            // Cause variables are mapped to input addresses (%I) and effect
                            // variables to output addresses (%Q), both using the variable's PID.
                            varDeklarationGlobalSTcode += varItemName + " AT %I" + varItem.PID + " : " + varItem.Datatype + ENDOFLINE;
                        }
                    }
                }


                // The state of the cause.
                varDeklarationSTcode += aktualCause.Name + BOOL + ENDOFLINE;

                // Timing function
                if (aktualCause.TimeFunction != string.Empty)
                {
                    varDeklarationSTcode += aktualCause.Name + FUNCTION_STATE + BOOL + ENDOFLINE;
                    varDeklarationSTcode += aktualCause.Name + TIMING + " : " + aktualCause.TimeFunction + ENDOFLINE;
                }

                
                // For each enabled variable of a cause (in any slot) with datatype INT/ REAL generate the corresponding state variable:
                for (int TagCount = 0; TagCount < aktualCause.Varlist.Count; TagCount++)
                {
                    if (aktualCause.Varlist[TagCount].Enabled &&
                        ((aktualCause.Varlist[TagCount].Datatype == "REAL") ||
                        (aktualCause.Varlist[TagCount].Datatype == "INT") ||
                        (aktualCause.Varlist[TagCount].Datatype == "DINT")))

                    {
                        varDeklarationSTcode += aktualCause.Name + "_" + aktualCause.Varlist[TagCount].VariableName + "_State " + BOOL + ENDOFLINE;
                    }
                }
            }

            // Collect for each effect in the matrix:
            foreach (PoEffect aktualEffect in allEffects)
            {
                // IO variables
                foreach (PoVariable varItem in aktualEffect.Varlist)
                {
                    if (varItem.Enabled)
                    {
                        string varItemName = varItem.VariableName;

                        if (!variableName.Contains(varItemName))
                        {
                            variableName.Add(varItemName);

                            varDeklarationGlobalExternalSTcode += varItemName + " : " + varItem.Datatype + ENDOFLINE;
                            varDeklarationGlobalSTcode += varItemName + " AT %Q" + varItem.PID + " : " + varItem.Datatype + ENDOFLINE;
                        }
                    }
                }

                // The state of the effect.
                varDeklarationSTcode += aktualEffect.Name + BOOL + ENDOFLINE;

                // And, for each effect some internal variables.
                // Counter theses variables are at first the local variables
                varDeklarationSTcode += aktualEffect.Name + COUNTER + INT + ENDOFLINE;
                varDeklarationSTcode += aktualEffect.Name + FLAG_S + BOOL + ENDOFLINE;
                varDeklarationSTcode += aktualEffect.Name + LASTFLAG_S + BOOL + ENDOFLINE;

                // Timing function 
                if (aktualEffect.TimeFunction != string.Empty)
                {
                    varDeklarationSTcode += aktualEffect.Name + TIMING + " : " + aktualEffect.TimeFunction + ENDOFLINE;
                }

                foreach (PoCause aktualCause in allCauses)
                {
                    //Generate for each cause a local variable of a effect-variable when both enabled variables (in any slot) have the same name.
                    for (int EcTC = 0; EcTC < aktualEffect.Varlist.Count; EcTC++)
                    {
                        for (int CTC = 0; CTC < aktualCause.Varlist.Count; CTC++)
                        {
                            // A variable that appears both in a cause and as an effect output gets
                            // one local copy, however many causes or effects share it. The cause
                            // reads that copy, so the effect's output assignment later in the
                            // program does not change the cause's input during the same scan.
                            if (aktualEffect.Varlist[EcTC].Enabled && aktualCause.Varlist[CTC].Enabled &&
                                aktualEffect.Varlist[EcTC].VariableName == aktualCause.Varlist[CTC].VariableName)
                            {
                                //For theses variables leftside equations are necessary.
                                aktualCause.Varlist[CTC].isEffectVar = true;
                                if (localName.Contains(aktualCause.Varlist[CTC].VariableName))
                                    continue;
                                localName.Add(aktualCause.Varlist[CTC].VariableName);
                                varDeklarationSTcode += aktualCause.Varlist[CTC].VariableName + LOCAL + " : " + aktualCause.Varlist[CTC].Datatype + ENDOFLINE;
                                // These copy assignments are emitted before all cause logic,
                                // because the program text begins with causeEqualeffect.
                                causeEqualeffect += aktualCause.Varlist[CTC].VariableName + LOCAL + " := " + aktualCause.Varlist[CTC].VariableName + ENDOFLINE;
                            }
                        }
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Evaluate every cause line in the matrix.
        /// Save the results in the text string causeOutputSTcode.
        /// </summary>
        /// <returns></returns>
        private bool createCauseStatus()
        {
            string Var_Datatypes, Bypass, Force;
            int tempTagCounter; // counter local variables
            
            // local variables:
            string causeOutput = string.Empty; // generated of actual cause status
            string actualCauseState = string.Empty; // Actual state of a cause
            string currentCondition = string.Empty; // current condition "greater"/"less" of the cause state for an INT/REAL-datatype
            string currentVarName = string.Empty; // Current variable state

            causeOutputSTcode += "(* Cause status *)\r\n";

            // Evaluate every cause line in the matrix.
            foreach (PoCause c in allCauses)
            {
                Bypass = string.Empty;
                Force = string.Empty;
                actualCauseState = string.Empty; // describes all variables of a cause and also the function between two variables.
                double conditionValue = 0.0;
                tempTagCounter = c.TagCount;

                // Check the bypass and force-columns
                if (c.Varlist[4].Enabled)
                {
                    Force = c.Varlist[4].VariableName;
                    tempTagCounter--;
                }
                if (c.Varlist[5].Enabled)
                {
                    Bypass = c.Varlist[5].VariableName;
                    tempTagCounter--;
                }

                // For all Variables in the cause.
                for (int Inner = 0; Inner < tempTagCounter; Inner++)
                {
                    // If variable-Enabled is on.
                    if (c.Varlist[Inner].Enabled)
                    {
                        // Get the name of the variable (there are two possible datatype for variables in causes: BOOL an REAL/ INT/ DINT)
                        if (c.Varlist[Inner].isEffectVar)
                        {
                            currentVarName = c.Varlist[Inner].VariableName + LOCAL;
                        }
                        else
                        {
                            currentVarName = c.Varlist[Inner].VariableName;
                        }

                        // first case: cause contains REAL or INT/ DINT datatypes
                        if ((c.Varlist[Inner].Datatype == "INT") ||
                            (c.Varlist[Inner].Datatype == "REAL") ||
                            (c.Varlist[Inner].Datatype == "DINT"))
                        {
                            double highLevelValue = Convert.ToDouble(c.Varlist[Inner].Limit, CultureInfo.InvariantCulture);
                            double hyst = 0;

                            if(c.Varlist[Inner].Hysterese.Length > 0)
                            {
                                hyst = Convert.ToDouble(c.Varlist[Inner].Hysterese, CultureInfo.InvariantCulture);
                            }

                            // REAL limits are printed with all their decimals (at least one) and
                            // INT/DINT limits with none, so the emitted literal fits the variable's
                            // type. For example, 12 is written as 12.0 and 10.25 as 10.25 for REAL,
                            // and 12.5 as 13 or 12 (rounded) for INT.
                            string datatypeDigits = (c.Varlist[Inner].Datatype == "REAL") ? "0.0##############" : "F0";

                            // Hysteresis example for High Level with limit 100 and hysteresis 5:
                            // the state turns TRUE when the value is above 100. Once TRUE, it
                            // stays TRUE while the value is above 95.
                            if (c.Varlist[Inner].ActCondition.Equals("High Level"))
                            {
                                conditionValue = (highLevelValue - hyst);
                                currentCondition = ">"; // ">=" causes conflict 
                            }
                            else if (c.Varlist[Inner].ActCondition.Equals("Low Level"))
                            {
                                conditionValue = (highLevelValue) + hyst;
                                currentCondition = "<"; // "<=" causes conflict 
                            }
                            else
                            {
                                errorData += "NO Activation Condition in Cause: " + c.Name + ", InputVariabele: " + c.Varlist[Inner].VariableName;
                                return false;
                            }

                            // Generate an IF instruction for the current variable value.
                            causeOutputSTcode += "(* Checking the value of INT/REAL-datatype *) \r\n";

                            // The first branch tests the plain limit to switch the state on. The
                            // ELSIF branch applies only while the state is already TRUE and keeps
                            // it on until the value crosses the hysteresis-shifted bound.
                            causeOutputSTcode += "IF " + currentVarName + currentCondition + highLevelValue.ToString(datatypeDigits, CultureInfo.InvariantCulture) + " THEN \r\n";

                            string currentVariableState = c.Name + "_" + c.Varlist[Inner].VariableName + "_State";

                            causeOutputSTcode += SPACETAB + currentVariableState + " := " + "TRUE" + ENDOFLINE;

                            // After true now the condition for falls need to be proven
                            causeOutputSTcode += "ELSIF " + currentVariableState + " = TRUE THEN \r\n";

                            causeOutputSTcode += SPACETAB + "IF " + currentVarName + currentCondition + conditionValue.ToString(datatypeDigits, CultureInfo.InvariantCulture) + " THEN \r\n";

                            causeOutputSTcode += SPACETAB + SPACETAB + currentVariableState + " := " + "TRUE" + ENDOFLINE;

                            causeOutputSTcode += SPACETAB + "ELSE\r\n";

                            causeOutputSTcode += SPACETAB + SPACETAB + currentVariableState + " := " + "FALSE" + ENDOFLINE;

                            causeOutputSTcode += SPACETAB + "END_IF" + ENDOFLINE;

                            causeOutputSTcode += "END_IF" + ENDOFLINE;


                            causeOutputSTcode += "(* END of INT/REAL-datatype " + c.Name + ", " + c.CRC + ", " + c.Varlist[Inner].VariableName + " *)\r\n";

                            // current Variablename is now equal to variable state, which was defined by the IF-instruction before!
                            currentVarName = currentVariableState;
                            
                        }
                        
                        // second case for causes, which contains the datatypes BOOL or SAFEBOOL:
                        else if ((c.Varlist[Inner].Datatype == "BOOL") ||
                            (c.Varlist[Inner].Datatype == "SAFEBOOL"))
                        {
                            // If Activation Condition equals "DTT" the variable would be inverted
                            if (c.Varlist[Inner].ActCondition == "DTT")
                            {
                                // DTT inverts the input in the cause expression and ETT uses it as
                                // is. Any other value aborts generation.
                                actualCauseState = actualCauseState + "NOT ";
                            }
                            else if (c.Varlist[Inner].ActCondition == "ETT")
                            {
                                // Alles OK
                            }
                            else
                            {
                                errorData += "NO Activation Condition in Cause: " + c.Name + ", InputVariabele: " + c.Varlist[Inner].VariableName; 
                                return false;
                            }

                        }

                        // impossible case no second and second datatype
                        else
                        {
                            errorData += "NO Datatype in Cause: " + c.Name + ", InputVariabele: " + c.Varlist[Inner].VariableName; 
                            return false;
                        }

                        // Now write the variable name to the actual cause statement
                        actualCauseState = actualCauseState + currentVarName;

                        // If a further variable follows in the cause statement add the function between the variables to the string.
                        if (Inner < tempTagCounter - 1)
                        {
                            actualCauseState = actualCauseState + " " + c.Function + " ";
                        }
                    }
                    else
                    {
                        // If the variable is disabled, it must be skipped. this occurs by increasing the counter by 1.
                        tempTagCounter++;
                    }
                    
                }    
                

                // Write the result of the actual cause into the causeOutput. It is very important to put the function string at the beginning of the added string.

                Var_Datatypes = actualCauseState;

                // Looking after timing function
                if (c.TimeFunction != string.Empty)
                {
                    causeOutputSTcode += c.Name + FUNCTION_STATE + " := " + actualCauseState + ENDOFLINE;
                    causeOutputSTcode += c.Name + TIMING + "(IN:= " + c.Name + FUNCTION_STATE + " , PT:= " + c.Timing + ")" + ENDOFLINE;

                    Var_Datatypes = c.Name + TIMING + ".Q";
                }

                // check the bypass and force states 
                causeOutput = checkingBypassAndForce(Var_Datatypes, Bypass, Force);

                // Bring the causeOutputs to an assigment-format
                causeOutputSTcode += c.Name + " := " + causeOutput;
                causeOutputSTcode += ENDOFLINE;

                causeOutputSTcode += SPACETAB + "(*" + c.Name + ", " + c.CRC + ", " + c.Function + ", " + c.TimeFunction + "*)\r\n\r\n";

                // endfor
            }

            causeOutputSTcode += "\r\n\r\n";

            return true;
        }


        /// <summary>
        /// Evaluate the effects.
        /// </summary>
        /// <returns></returns>
        private bool createEffectStatus()
        {
            int FlagCounter;
            int ResetCounter;
            int internCounter;
            string TempAktEffectLogic;

            internalEffectSTcode += "(* Calculate internalEffect-State *)\r\n";

            // For all effects in a row
            foreach (PoEffect ef in allEffects)
            {
                FlagCounter = 0;
                ResetCounter = 0;
                internCounter = 0;
                TempAktEffectLogic = string.Empty;


                internalEffectSTcode += "(* Start calculate for Effect: " + ef.Name + ", " + ef.CRC + " *)\r\n";

                // The counter and the S flag are reset at the start of every scan. The generated
                // code therefore counts only the causes that are active in the current cycle.
                internalEffectSTcode += ef.Name + COUNTER + " := 0" + ENDOFLINE;
                internalEffectSTcode += ef.Name + FLAG_S + " := FALSE" + ENDOFLINE;

                // For all intersections in the rows
                foreach (PoRowIntersection r in allIntersections)
                {

                    // Only the first intersection in a row that refers to this effect is
                    // considered. Every branch, and the fall-through, ends with break.
                    foreach (PoSingleIntersection sin in r.CurrentIntersectionList)
                    {

                        if (sin.EffectNameRef == ef.Name)
                        {

                            // if intersection value = "N"
                            if (sin.IntersectionValue == "N")
                            {

                                // The row's Vieworder is used as an index into allCauses to label
                                // the comment. It must stay within the cause list.
                                TempAktEffectLogic += "IF " + sin.CauseNameRef + " THEN" + "   " + "(* Intersectionvalue N" + ": " + allCauses[r.Vieworder].Name + ", " + allCauses[r.Vieworder].CRC + " *)\r\n";
                                TempAktEffectLogic += SPACETAB + ef.Name + COUNTER + " := " + ef.Name + COUNTER + " + 1;\r\n";
                                TempAktEffectLogic += "END_IF;\r\n";

                                FlagCounter++;
                                break;
                            }

                            // if intersection value = "S"
                            else if (sin.IntersectionValue == "S")
                            {

                                TempAktEffectLogic += "IF " + sin.CauseNameRef + " THEN" + "   " + "(* Intersectionvalue S: " + allCauses[r.Vieworder].Name + ", " + allCauses[r.Vieworder].CRC + " *)\r\n";
                                TempAktEffectLogic += SPACETAB + ef.Name + COUNTER + " := " + ef.Name + COUNTER + " + 1;\r\n";
                                TempAktEffectLogic += SPACETAB + ef.Name + FLAG_S + " := TRUE;\r\n";
                                TempAktEffectLogic += "END_IF;\r\n";

                                ResetCounter++;
                                break;
                            }

                            // if intersection value = "R"
                            else if (sin.IntersectionValue == "R")
                            {
                                if (internCounter == 0)
                                {
                                    internalEffectSTcode += "IF " + sin.CauseNameRef + " THEN" + "    " + "(* Intersectionvalue R: " + allCauses[r.Vieworder].Name + ", " + allCauses[r.Vieworder].CRC + " *)\r\n";
                                }

                                else
                                {
                                    internalEffectSTcode += "ELSIF " + sin.CauseNameRef + " THEN" + "    " + "(* Intersectionvalue R: " + allCauses[r.Vieworder].Name + ", " + allCauses[r.Vieworder].CRC + " *)\r\n";
                                }

                                internalEffectSTcode += SPACETAB + ef.Name + " := FALSE;" + "   "
                                                                            + "(* " + ef.Name + ", " + ef.CRC
                                                                            + " *)\r\n";

                                internCounter++;
                                break;
                            }

                            break;
                        }
                    }
                }

                // test if XofN is bigger than intersection-values
                if (Convert.ToInt32(ef.XooM) > (ResetCounter + FlagCounter))
                {
                    errorData = "Error: X is bigger than M: " + ef.Name + ", " + ef.CRC;
                    return false;
                }

                // generate the XooM evaluation
                TempAktEffectLogic += "IF " + ef.Name + COUNTER + " >= " + ef.XooM;
                TempAktEffectLogic += " THEN" + "    " + "(* XooM := " + ef.XooM + "*)\r\n";
                TempAktEffectLogic += "    " + ef.Name + " := TRUE" + ENDOFLINE;
                TempAktEffectLogic += "    " + ef.Name + LASTFLAG_S + " := " + ef.Name + FLAG_S + ENDOFLINE;
                TempAktEffectLogic += "ELSIF " + ef.Name + LASTFLAG_S + " = " + "FALSE" + " THEN\r\n";
                TempAktEffectLogic += "    " + ef.Name + " := FALSE; " + "(* "
                                            + ef.Name + ", " + ef.CRC
                                            + " *) \r\n";
                TempAktEffectLogic += "END_IF" + ENDOFLINE;

                // if intersection value "R" exist
                if (internCounter > 0)
                {
                   

                    // are all values of intersection "R"?
                    if ((ResetCounter + FlagCounter) == 0)
                    {
                        errorData = "Error: There are only intersection values with R: " + ef.Name + ", " + ef.CRC;
                        return false;
                    }

                    // if all consitions does not true
                    internalEffectSTcode += "ELSE\r\n";
                    internalEffectSTcode += TempAktEffectLogic;
                    internalEffectSTcode += "END_IF" + ENDOFLINE;
                }

                // there is no intersection with R
                else
                {
                    // if ResetCounter > 0
                    if (ResetCounter > 0)
                    {                        
                        errorData = "Error: There is no R value to reset the S value: " + ef.Name + ", " + ef.CRC;
                        return false;
                    }
                    internalEffectSTcode += TempAktEffectLogic;
                }

                internalEffectSTcode += "(* End of Effect: " + ef.Name + ", " + ef.CRC + " *)\r\n";

                // End for all intersections in the rows
            }

            // End for all effects in a row

            internalEffectSTcode += "\r\n\r\n";

            return true;
        }

        /// <summary>
        /// Set the outputs.
        /// </summary>
        /// <returns></returns>
        private bool createOutputVariablen()
        {
            int TagCounter;
            string tempCondition = "";


            outputTagsSTcode += "(* Setting Effect-State to OutputVariables *)\r\n";

            foreach (PoEffect ef in allEffects)
            {
                outputTagsSTcode += "(* " + ef.Name + ", " + ef.CRC + " *) " + ENDOFLINE;

                TagCounter = ef.TagCount;
                tempCondition = ef.Name;

                // Timing function 
                if (ef.TimeFunction != string.Empty)
                {
                    // The effect timer delays the effect state before it drives any output. All
                    // outputs of the effect then follow the timer's Q.
                    outputTagsSTcode += ef.Name + TIMING + "(IN:= " + ef.Name + " , PT:= " + ef.Timing + ");\r\n";
                    tempCondition = tempCondition + TIMING + ".Q";
                }

                for (int t = 0; t < TagCounter; t++)
                {
                    if (ef.Varlist[t].Enabled == true)
                    {
                        outputTagsSTcode += ef.Varlist[t].VariableName + " := ";

                        // DTT writes the inverted effect state to the output and ETT writes it as
                        // is. Any other value aborts generation.
                        if (ef.Varlist[t].ActCondition == "DTT")
                        {
                            outputTagsSTcode += "NOT ";
                        }

                        else if (ef.Varlist[t].ActCondition == "ETT")
                        {
                            // Alles OK
                        }

                        else
                        {
                            errorData += "No Activatin Condition in Effect : " + ef.Name + ", OutputVariable: " + ef.Varlist[t].VariableName;
                            return false;
                        }

                        outputTagsSTcode += tempCondition + ENDOFLINE;
                    }
                    else
                    {
                        // Same rule as for causes: a disabled output slot extends the loop by one,
                        // so every enabled output after it is still assigned.
                        TagCounter++;
                    }
                }

                outputTagsSTcode += "(* End of " + ef.Name + ", " + ef.CRC + " *) " + ENDOFLINE + "\r\n";
            }

            outputTagsSTcode += "\r\n";

            return true;
        }

        /// <summary>
        /// Returns the cause expression, wrapped with bypass and force when their names are
        /// non-empty. An empty name means the signal is not used.
        /// </summary>
        private string checkingBypassAndForce(string parameter, string bypass, string force)
        {
            string output = string.Empty;

            if (bypass.Length > 0)
            {
                if (force.Length > 0)
                {
                    // Bypass and Force was set. Now the ((parameter NOT bypass) OR force) have to build
                    output = "((" + parameter + ") AND NOT " + bypass + ") OR " + force;
                }
                else
                {
                    // Only Bypass is set, (parameter NOT bypass)
                    output = "(" + parameter + ") AND NOT " + bypass;
                }

            }
            else if (force.Length > 0)
            {
                // Only force was set thefore (parameter OR force)
                output = "(" + parameter + ") OR " + force;
            }
            else
            {
                // Non of these was set, no changes are necessary
                output = parameter;
            }

            return output;
        }

    }



    /// <summary>
    /// This class are methods for handling the Variables of the PostProcessing STL: FBD
    /// </summary>
    public class VariableManager
    {

        public string StrTypeCause
        {
            get { return strTypeCause; }
            set { strTypeCause = value; }
        }
        string strTypeCause = "Cause";


        public string StrTypeEffect
        {
            get { return strTypeEffect; }
            set { strTypeEffect = value; }
        }
        string strTypeEffect = "Effect";



        public string StrTypeCauseVariableState
        {
            get { return strTypeCauseVariableState; }
            set { strTypeCauseVariableState = value; }
        }
        string strTypeCauseVariableState = "CauseVar";

        public string StrTypeInputVariable
        {
            get { return strTypeInputVariable; }
            set { strTypeInputVariable = value; }
        }
        string strTypeInputVariable = "InputVar";

        public string StrTypeOutputVariable
        {
            get { return strTypeOutputVariable; }
            set { strTypeOutputVariable = value; }
        }
        string strTypeOutputVariable = "EffectVar";



        //Prefix für iecName
        string strPrefixOwnCausesIecName = "CecCo";
        string strPrefixOwnEffectsIecName = "CecEs";
        string strPrefixOwnInputVariableIecName = "CecIv";
        string strPrefixOwnCauseVariableStateIecName = "CecVs";
        string strPrefixOwnOuputVariableIecName = "CecOv";

        //Typ für Cec-Variable
        string strOwnVariablesType = "BOOL";

        /// <summary>
        /// Max-Werte ermittelt aus iecNames 
        /// </summary>
        int maxCause, maxEffect, maxInputVariable, maxCauseVariableState, maxOutputVariable;

        /// <summary>
        /// Das inputRepo ist Quelle dieser Werte
        /// </summary>
        jalvolio.Cec.CeContracts.IRepository repository;

        /// <summary>
        /// Markierung für Änderung
        /// </summary>
        bool iecVariableGenerated;


        /// <summary>
        /// Konstructor
        /// </summary>
        /// <param name="dataRepository"></param>
        public VariableManager(jalvolio.Cec.DataRepository.Repository dataRepository)
        {
            if (dataRepository == null)
            {
                // A null repository is rejected at construction, because every method uses it.
                throw new Exception("need a valid repository!");
            }

            repository = dataRepository;

            //Änderungsmarker initialisieren
            InitAlterationFlag();

            //im InputRepository nach aktuellen Indexen suchen
            //Index = Wert im IecName nach dem relevanten Präfix
            int intCurrentCausesIndex = 0;
            int intCurrentEffectsIndex = 0;
            int intCurrentInputVariableIndex = 0;
            int intCurrentCauseVariableStateIndex = 0;
            int intCurrentOutputVariableIndex = 0;
            foreach (jalvolio.Cec.CeContracts.IIecVariable i in repository.GetIecVariables())
            {
                // Ordinal comparison keeps prefix matching independent of the current culture. The
                // text after a matching prefix must be an integer, otherwise Convert.ToInt32
                // throws from the constructor.
                if (i.IecName.StartsWith(strPrefixOwnCausesIecName, StringComparison.Ordinal))
                {
                    //Index nach dem Präfix holen
                    intCurrentCausesIndex
                        = Convert.ToInt32(i.IecName.Substring(strPrefixOwnCausesIecName.Length));
                    maxCause = Math.Max(intCurrentCausesIndex, maxCause);
                    continue;
                }
                else if (i.IecName.StartsWith(strPrefixOwnEffectsIecName, StringComparison.Ordinal))
                {
                    //Index nach dem Präfix holen
                    intCurrentEffectsIndex
                        = Convert.ToInt32(i.IecName.Substring(strPrefixOwnEffectsIecName.Length));
                    maxEffect = Math.Max(intCurrentEffectsIndex, maxEffect);
                    continue;
                }
                else if (i.IecName.StartsWith(strPrefixOwnInputVariableIecName, StringComparison.Ordinal))
                {
                    //Index nach dem Präfix holen
                    intCurrentInputVariableIndex
                        = Convert.ToInt32(i.IecName.Substring(strPrefixOwnInputVariableIecName.Length));
                    maxInputVariable = Math.Max(intCurrentInputVariableIndex, maxInputVariable);
                    continue;
                }
                else if (i.IecName.StartsWith(strPrefixOwnCauseVariableStateIecName, StringComparison.Ordinal))
                {
                    //Index nach dem Präfix holen
                    intCurrentCauseVariableStateIndex
                        = Convert.ToInt32(i.IecName.Substring(strPrefixOwnCauseVariableStateIecName.Length));
                    maxCauseVariableState = Math.Max(intCurrentCauseVariableStateIndex, maxCauseVariableState);
                    continue;
                }
                else if (i.IecName.StartsWith(strPrefixOwnOuputVariableIecName, StringComparison.Ordinal))
                {
                    //Index nach dem Präfix holen
                    intCurrentOutputVariableIndex
                        = Convert.ToInt32(i.IecName.Substring(strPrefixOwnOuputVariableIecName.Length));
                    maxOutputVariable = Math.Max(intCurrentOutputVariableIndex, maxOutputVariable);
                    continue;
                }
            }




        }

        /// <summary>
        /// Markierung zurücksetzen
        /// </summary>
        public void InitAlterationFlag()
        {
            iecVariableGenerated = false;
        }

        /// <summary>
        /// Markierung abfragen
        /// </summary>
        /// <returns>true = eine IecVariable wurde geändert</returns>
        public bool ReadAlterationFlag()
        {
            return iecVariableGenerated;
        }

        /// <summary>
        /// InitIecVariables legt für elem eine IecVariable an.
        /// Ist der IecName im elem oder seinen Tags noch nicht gespeichert, wird er generiert.
        /// Dabei wird der passende Index der einzelnen Typen aus dem internen Zähler ermittelt.
        /// </summary>
        /// <param name="objType">"Effect" | "Cause" | "EffectIn" | "EffectOut" ...</param>
        /// <param name="elem">Cause | Effect | ...</param>
        public void InitIecVariables(string objType, jalvolio.Cec.CeContracts.ICEObject elem)
        {
            jalvolio.Cec.CeContracts.IIecVariable iecVariableKnownObj = null;
            string strObjName = string.Empty;
            string strId = string.Empty;

            foreach (jalvolio.Cec.CeContracts.IIecVariable i in repository.GetIecVariables())
            {
            }

            if (objType.Equals(strTypeCause) || objType.Equals(strTypeEffect))
            {
                //Cause oder Effect, damit beide prüfen
                if (iecVariableKnownObj == null)
                {
                    strObjName = elem.Name;
                    strId = elem.Id;
                    iecVariableKnownObj
                        = repository.AddNewIecVariable(strObjName, string.Empty,
                                                        string.Empty, false,
                                                       objType, strObjName, elem.Id,
                                                       string.Empty, string.Empty, string.Empty, string.Empty,
                                                       string.Empty, string.Empty);
                    
                    iecVariableGenerated = true;
                }

                //IecName checken
                if (iecVariableKnownObj.IecName.Equals(string.Empty))
                {
                    if (objType.Equals(strTypeCause))
                    {
                        maxCause++;
                        repository.SetValueOfIecVariable(iecVariableKnownObj, "IecName",
                                                         strPrefixOwnCausesIecName + maxCause.ToString());
                    }
                    else if (objType.Equals(strTypeEffect))
                    {
                        maxEffect++;
                        repository.SetValueOfIecVariable(iecVariableKnownObj, "IecName",
                                                         strPrefixOwnEffectsIecName + maxEffect.ToString());
                    }

                    repository.SetValueOfIecVariable(iecVariableKnownObj, "DataType", strOwnVariablesType);



                    iecVariableGenerated = true;
                }

                //----
                //Die Tags prüfen
                string strTagType = string.Empty;
                // Tags of a cause are numbered as cause variable states (CecVs) and tags of an
                // effect as output variables (CecOv).
                if (objType.Equals(strTypeCause))
                {
                    strTagType = strTypeCauseVariableState;
                }
                else
                {
                    strTagType = strTypeOutputVariable;
                }

                foreach (jalvolio.Cec.CeContracts.IVariable i in elem.Varlist)
                {
                    if (i.Enabled)
                    {
                        InitIecTagVariable(strTagType, elem, i);
                    }
                }
            }


        }


        /// <summary>
        /// Erzeugt eine IecVariable für übergebene Tags und prüft sie.
        /// Wird eine IecVariable neu erzeugt wird sie in einem der internen Zähler hochgezaehlt
        /// und im internen Repository gespeichert
        /// </summary>
        /// <param name="objType">"EffectIn" | "EffectOut" ...</param>
        /// <param name="elem">Effect | Cause | ...</param>
        /// <param name="tag">EffectIn | EffectOut | ...</param>
        private void InitIecTagVariable(string objType,
                                         jalvolio.Cec.CeContracts.ICEObject elem,
                                         jalvolio.Cec.CeContracts.IVariable tag)
        {
            jalvolio.Cec.CeContracts.IIecVariable iecVariableKnownObj = null;
            string strObjName = string.Empty;
            string strId = string.Empty;

            foreach (jalvolio.Cec.CeContracts.IIecVariable i in repository.GetIecVariables())
            {
            }

            if (iecVariableKnownObj == null)
            {
                strObjName = elem.Name;
                strId = elem.Id;

                
                iecVariableKnownObj
                    = repository.AddNewIecVariable(tag.VariableName, string.Empty,
                                                    string.Empty, false,
                                                   objType, strObjName, tag.Id,
                                                   string.Empty, string.Empty, string.Empty, string.Empty,
                                                   string.Empty, string.Empty);
                
                iecVariableGenerated = true;
            }

            //IecName checken
            if (iecVariableKnownObj.IecName.Equals(string.Empty))
            {
                if (objType.Equals(strTypeCauseVariableState))
                {
                    maxCauseVariableState++;
                    repository.SetValueOfIecVariable(iecVariableKnownObj, "IecName",
                                                     strPrefixOwnCauseVariableStateIecName + maxCauseVariableState.ToString());
                }
                else if (objType.Equals(strTypeOutputVariable))
                {
                    maxOutputVariable++;
                    repository.SetValueOfIecVariable(iecVariableKnownObj, "IecName",
                                                     strPrefixOwnOuputVariableIecName + maxOutputVariable.ToString());
                }
                repository.SetValueOfIecVariable(iecVariableKnownObj, "DataType", strOwnVariablesType);

                iecVariableGenerated = true;
            }
        }
    }

    /// <summary>
    /// This class is for helping the console output
    /// </summary>
    public class VerboseOutput
    {
        public void WriteLine(string strLine)
        { }

        public void ReportError(string strLine)
        { }

        public void ReportWarning(string strLine)
        { }
    }
}
