/*
 * Holds a variable record made of string fields with matching read-only flags and status flags,
 * and validates seven of its properties through IDataErrorInfo. Every validator runs the same
 * sequence: built-in pattern and messages, overrides from the ConfigImporter entry with its target
 * id, dictionary texts, then missing, duplicate and whole-string pattern checks. A Scope of
 * INTERNAL or the configured null-variable id bypasses validation. ToString joins the field values
 * into one string, which its own comment marks as used for the CRC. Clone copies the fields along
 * with a new RefList.
 */
using System;
using System.Collections.Generic;


using jalvolio.Cec.Configuration;
using jalvolio.Cec.DataModel.Properties;
using jalvolio.Cec.CeContracts;

using System.ComponentModel;
using System.Text.RegularExpressions;

using System.Globalization;


using System.Reflection;


namespace jalvolio.Cec.DataModel
{
  /// <summary>
  /// Errors are computed afresh on each request from the current fields and the imported
  /// configuration; no result is stored.
  /// </summary>
  public class IecVariable : IDataErrorInfo, IIecVariable, ICloneable
  {
     public IIecVariable CurrentIecVariable { get; set; }

     public Boolean IsVerified { get; set; }
     public Boolean IsChanged { get; set; }
     public Boolean IsCeObject { get; set; }
     public Boolean IsConflict { get; set; }

     public string Id { get; set; }
     public string CecName { get; set; }
     public Boolean CecNameIsReadOnly { get; set; }
     public string PId { get; set; }
     public Boolean PIdIsReadOnly { get; set; }
     public string IecName { get; set; }
     public Boolean IecNameIsReadOnly { get; set; }
     public string DataType { get; set; }
     public Boolean DataTypeIsReadOnly { get; set; }
     public string Scope { get; set; }
     public Boolean ScopeIsReadOnly { get; set; }
     public string Description { get; set; }
     public Boolean DescriptionIsReadOnly { get; set; }
     public Boolean IsBooleanDataType  { get; set; }
     public string FetchIecName { get; set; }

     public string OpcPathName { get; set; }
     public Boolean OpcPathNameIsReadOnly { get; set; }

     public string CRC { get; set; }
    
     /// <summary>
     /// The parameterless constructor sets nothing, so RefList starts null and must be assigned
     /// before Clone or ToString, both of which read it.
     /// </summary>
     public List<IRefTag> RefList { get; set; }

     /// <summary>
     /// When true, ValidateCecName and ValidateIecName both return the existing-name message, so
     /// one flag marks both names at once.
     /// </summary>
     public Boolean IsDuplicated { get; set; }

    #region IDataErrorInfo Members
    string IDataErrorInfo.Error
    {
      get { return null; }
    }
    string IDataErrorInfo.this[string propertyName]
    {
      get { return this.GetValidationError(propertyName); }
    }

    #endregion


      #region Validation
    /// <summary>
    /// The indexer and IsValid check these seven properties; any other name never returns an error.
    /// </summary>
    static readonly string[] ValidatedProperties =
    {
        "CecName",
        "DataType",
        "IecName",
        "PId",
        "Description",
        "Scope",
        "OpcPathName",
    };

    public IecVariable()
    {
       
    }

    public bool IsValid
    {
      get
      {
        // A record whose Id equals the configured null-variable id counts as valid without running
        // any validator.
        if (Id == ConfigImporter.StaticNullIecVariableId)
          return true;

        foreach (string property in ValidatedProperties)
          if (GetValidationError(property) != null)
            return false;

        return true;
      }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="propertyName"></param>
    /// <param name="propertyValue"></param>
    public void ChangePropertyValue(string propertyName, string propertyValue)
    {

      // GetProperty looks up a public instance property by exact, case-sensitive name. For
      // example, cecName finds nothing and reaches the throw below.
      PropertyInfo prop = this.GetType().GetProperty(propertyName);

      if (prop != null)
      {
        // The value is a string, so only string-typed properties can be set. Naming a Boolean
        // property such as IsChanged makes SetValue throw ArgumentException.
        prop.SetValue(this, propertyValue, null);
      }
      else
      {
        throw new Exception("IecVariable.ChangePropertyValue: unknown property!");
      }

      

    }

    /// <summary>
    /// Clones this instance.
    /// </summary>
    /// <returns></returns>
    public Object Clone()
    {
      // Scalar fields are copied directly. RefList becomes a new list holding the same IRefTag
      // objects, so adding or removing entries on the copy leaves the original list alone, while
      // edits to a shared entry show in both.
      return new IecVariable
       {
          CRC = CRC,
          IsConflict = IsConflict,
          Id = Id,
          CecName = CecName,
          CecNameIsReadOnly = CecNameIsReadOnly,
          IecName = IecName,
          IecNameIsReadOnly = IecNameIsReadOnly,
          DataType = DataType,
          DataTypeIsReadOnly = DataTypeIsReadOnly,
          IsBooleanDataType = IsBooleanDataType,
          FetchIecName = FetchIecName,
          OpcPathName = OpcPathName,
          OpcPathNameIsReadOnly = OpcPathNameIsReadOnly,
          PId = PId,
          PIdIsReadOnly = PIdIsReadOnly,
          Scope = Scope,
          ScopeIsReadOnly = ScopeIsReadOnly,
          Description = Description,
          DescriptionIsReadOnly = DescriptionIsReadOnly,
          IsCeObject = IsCeObject,
          IsChanged = IsChanged,
          IsVerified = IsVerified,
          RefList  = new List<IRefTag>(RefList),
      };
    }

    /// <summary>
    /// Gets the validation error.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    /// <returns></returns>
    private string GetValidationError(string propertyName)
    {
      if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
        return null;

       // The comparison is exact and case-sensitive. Scope INTERNAL switches off every check,
       // including the missing checks, so such a record reports no errors even with empty names.
       if (Scope == "INTERNAL")
        return null;

       // Repeats the exemption IsValid applies, so the per-property indexer agrees with IsValid
       // for the null-variable id.
       if (Id == ConfigImporter.StaticNullIecVariableId)
        return null;

      string error = null;

      switch (propertyName)
      {
        case "CecName":
            error = this.ValidateCecName();
            break;

        case "DataType":
            error = this.ValidateDatatype();
            break;

        case "IecName":
            error = this.ValidateIecName();
            break;

        case "PId":
            error = this.ValidatePId();
            break;
        case "Description":
            error = this.ValidateDescription();
            break;

        case "Scope":
            error = this.ValidateScope();
            break;

        case "OpcPathName":
            error = this.ValidateOpcPathName();
            break;

      }

      return error;
    }

    // Validation: opcpathname
    /// <summary>
    /// Validates the opcpathname
    /// </summary>
    /// <returns></returns>
    string ValidateOpcPathName()
    {
       ValidationEntry validationEntry = null;

       string variableIsMissing = Settings.Default.StringIsMissing;
       string messageText = Settings.Default.Count3Character;
       bool canEmpty = false;
       // The default pattern needs a word character followed by word characters, whitespace, dots,
       // colons, underscores, slashes or backslashes.
       string regexMessage = @"\w+[\w\s.:_//\\]*";
       if (ConfigImporter.ValidationEntries.Count > 0)
       {
         validationEntry =
             ConfigImporter.ValidationEntries.
             Find(myv => myv.TargetId.Equals("varOpcPathTxt")) as ValidationEntry;

       }

       if (validationEntry != null)
       {
         regexMessage = validationEntry.RegularExpression;
         canEmpty = validationEntry.CanEmpty;

         if (DictionaryImporter.ConfigDictionary.Count > 0)
         {
           messageText = DictionaryImporter.ConfigDictionary[validationEntry.MessageRefId];
         }
       }

       Regex regex = new Regex(regexMessage);
       if (DictionaryImporter.ConfigDictionary.Count > 0)
       {
           variableIsMissing = DictionaryImporter.ConfigDictionary["tbxval00002"];
           string nameIsExisting = DictionaryImporter.ConfigDictionary["tbxval00003"];
       }

       if (IsStringMissing(OpcPathName) && canEmpty)
       {
         return null;
       }

       if (IsStringMissing(OpcPathName) && !canEmpty)
       {
           return variableIsMissing;
       }

       // The first match must equal the whole value. For example, abc?d matches only abc because
       // the question mark is outside the class, so it fails.
       if (regex.Match(OpcPathName).Success && regex.Match(OpcPathName).Value == OpcPathName)
       {
           return null;
       }
       else
       {
           return messageText;
       }


    }

    // Validation: cec name
    /// <summary>
    /// Validates the cec name
    /// </summary>
    /// <returns></returns>
    string ValidateCecName()
    {
       
       ValidationEntry validationEntry = null;

       string variableIsMissing = Settings.Default.StringIsMissing;
       string nameIsExisting = "Error: name existing!";
       string messageText = Settings.Default.Count3Character;
       bool canEmpty = false;
       // The default pattern needs an uppercase letter then 6 to 20 letters or digits, 7 to 21
       // characters in total. Motor01 passes, motor01 has no uppercase letter and fails, and Pump1
       // is too short.
       string regexMessage = @"[A-Z][0-9A-Za-z]{6,20}";
       if (ConfigImporter.ValidationEntries.Count > 0)
       {
           validationEntry =
               ConfigImporter.ValidationEntries.
               Find(myv => myv.TargetId.Equals("varCecNameTxt")) as ValidationEntry;

       }

       if (validationEntry != null)
       {
         regexMessage = validationEntry.RegularExpression;
         canEmpty = validationEntry.CanEmpty;

         if (DictionaryImporter.ConfigDictionary.Count > 0)
         {
           messageText = DictionaryImporter.ConfigDictionary[validationEntry.MessageRefId];
         }
       }

       Regex regex = new Regex(regexMessage);
       if (DictionaryImporter.ConfigDictionary.Count > 0)
       {
           variableIsMissing = DictionaryImporter.ConfigDictionary["tbxval00002"];
           nameIsExisting = DictionaryImporter.ConfigDictionary["tbxval00003"];
       }

       if (IsStringMissing(CecName) && canEmpty)
       {
           return null;
       }

       if (IsStringMissing(CecName) && !canEmpty)
       {

           return variableIsMissing;
       }

       // Checked after the missing test, so an empty duplicated name gets the missing message
       // rather than the existing-name one.
       if (IsDuplicated)
       {

           return nameIsExisting;
       }

       if (regex.Match(CecName).Success && regex.Match(CecName).Value == CecName)
       {
           return null;
       }
       else
       {
           return messageText;
       }

     }     

    // Validation: iec objectname
    /// <summary>
    /// Validates the iec objectname
    /// </summary>
    /// <returns></returns>
    string ValidateIecName()
    {

      ValidationEntry validationEntry = null;

      string variableIsMissing = Settings.Default.StringIsMissing;
      string nameIsExisting = "Error: name existing!";
      string messageText = Settings.Default.Count3Character;
      bool canEmpty = false;
      // The default pattern allows a letter then 4 to 20 letters, digits, underscores or dots.
      // Tank.Level passes, while 9Tank_1 fails because its match starts at T and leaves out the
      // digit.
      string regexMessage = @"[A-Za-z][0-9A-Za-z_.]{4,20}";
      if (ConfigImporter.ValidationEntries.Count > 0)
      {
          validationEntry =
              ConfigImporter.ValidationEntries.
              Find(myv => myv.TargetId.Equals("varIecNameTxt")) as ValidationEntry;

      }

      if (validationEntry != null)
      {
        regexMessage = validationEntry.RegularExpression;
        canEmpty = validationEntry.CanEmpty;

        if (DictionaryImporter.ConfigDictionary.Count > 0)
        {
          messageText = DictionaryImporter.ConfigDictionary[validationEntry.MessageRefId];
        }
      }

      Regex regex = new Regex(regexMessage);

      if (DictionaryImporter.ConfigDictionary.Count > 0)
      {
          variableIsMissing = DictionaryImporter.ConfigDictionary["tbxval00002"];
          nameIsExisting = DictionaryImporter.ConfigDictionary["tbxval00003"];
      }

      if (IsStringMissing(IecName) && canEmpty)
      {
          return null;
      }

      if (IsStringMissing(IecName) && !canEmpty)
      {

          return variableIsMissing;
      }

      if (IsDuplicated)
      {

          return nameIsExisting;
      }

      if (regex.Match(IecName).Success && regex.Match(IecName).Value == IecName)
      {
          return null;
      }
      else
      {
          return messageText;
      }



      
    }

    // Validation: pid
    /// <summary>
    /// Validates the pid
    /// </summary>
    /// <returns></returns>
    string ValidatePId()
    {

      ValidationEntry validationEntry = null;

      string variableIsMissing = Settings.Default.StringIsMissing;
      string messageText = Settings.Default.Count3Character;
      bool canEmpty = false;
      string regexMessage = @"\w+[\w\s.-_]*";
      if (ConfigImporter.ValidationEntries.Count > 0)
      {
        validationEntry =
            ConfigImporter.ValidationEntries.
            Find(myv => myv.TargetId.Equals("varPidTxt")) as ValidationEntry;

      }

      if (validationEntry != null)
      {
        regexMessage = validationEntry.RegularExpression;
        canEmpty = validationEntry.CanEmpty;

        if (DictionaryImporter.ConfigDictionary.Count > 0)
        {
          messageText = DictionaryImporter.ConfigDictionary[validationEntry.MessageRefId];
        }
      }

      // Checked before any missing test. A PId equal to the configured null string passes here
      // only when empty is allowed; otherwise it goes on to the pattern check like any other
      // value.
      if (PId == ConfigImporter.ConfigStaticConstants.CeNULLString && canEmpty)
      {
        return null;
      }

      Regex regex = new Regex(regexMessage);
      if (DictionaryImporter.ConfigDictionary.Count > 0)
      {
          variableIsMissing = DictionaryImporter.ConfigDictionary["tbxval00002"];
      }

      if (IsStringMissing(PId) && canEmpty)
      {
          return null;
      }

      if (IsStringMissing(PId) && !canEmpty)
      {
          return variableIsMissing;
      }

      if (regex.Match(PId).Success && regex.Match(PId).Value == PId)
      {
          return null;
      }
      else
      {
          return messageText;
      }



    }

    // Validation: description
    /// <summary>
    /// Validates the description.
    /// </summary>
    /// <returns></returns>
    string ValidateDescription()
    {

        ValidationEntry validationEntry = null;

        string variableIsMissing = Settings.Default.StringIsMissing;
        string messageText = Settings.Default.Count3Character;
        bool canEmpty = false;
        // Follows the same steps as ValidateOpcPathName, keyed by varDescTxt, with no duplicate
        // check.
        string regexMessage = @"\w+[\w\s._\-<>]*";
        if (ConfigImporter.ValidationEntries.Count > 0)
        {
            validationEntry =
                ConfigImporter.ValidationEntries.
                Find(myv => myv.TargetId.Equals("varDescTxt")) as ValidationEntry;

        }

        if (validationEntry != null)
        {
            regexMessage = validationEntry.RegularExpression;
            canEmpty = validationEntry.CanEmpty;

            if (DictionaryImporter.ConfigDictionary.Count > 0)
            {
                messageText = DictionaryImporter.ConfigDictionary[validationEntry.MessageRefId];
            }
        }

        Regex regex = new Regex(regexMessage);
        if (DictionaryImporter.ConfigDictionary.Count > 0)
        {
            variableIsMissing = DictionaryImporter.ConfigDictionary["tbxval00002"];
        }

        if (IsStringMissing(Description) && canEmpty)
        {
            return null;
        }

        if (IsStringMissing(Description) && !canEmpty)
        {
            return variableIsMissing;
        }

        if (regex.Match(Description).Success && regex.Match(Description).Value == Description)
        {
            return null;
        }
        else
        {
            return messageText;
        }
       

    }

    /// <summary>
    /// Validates the datatype.
    /// </summary>
    /// <returns></returns>
    string ValidateDatatype()
    {
      ValidationEntry validationEntry = null;

      string variableIsMissing = Settings.Default.StringIsMissing;
      string messageText = Settings.Default.Count3Character;
      bool canEmpty = false;
      // The default allows 2 to 20 letters only. BOOL passes, while INT16 fails because the match
      // stops at INT and leaves out the digits.
      string regexMessage = @"[A-Za-z]{2,20}";
      if (ConfigImporter.ValidationEntries.Count > 0)
      {
        validationEntry =
            ConfigImporter.ValidationEntries.
            Find(myv => myv.TargetId.Equals("varDtCmb")) as ValidationEntry;

      }

      if (validationEntry != null)
      {
        regexMessage = validationEntry.RegularExpression;
        canEmpty = validationEntry.CanEmpty;

        if (DictionaryImporter.ConfigDictionary.Count > 0)
        {
          messageText = DictionaryImporter.ConfigDictionary[validationEntry.MessageRefId];
        }
      }

      Regex regex = new Regex(regexMessage);
      if (DictionaryImporter.ConfigDictionary.Count > 0)
      {
          variableIsMissing = DictionaryImporter.ConfigDictionary["tbxval00002"];
      }

      if (IsStringMissing(DataType) && canEmpty)
      {
          return null;
      }

      if (IsStringMissing(DataType) && !canEmpty)
      {

          return variableIsMissing;
      }

      if (regex.Match(DataType).Success && regex.Match(DataType).Value == DataType)
      {
          return null;
      }
      else
      {
          return messageText;
      }
    }


    /// <summary>
    /// Validates the scope.
    /// </summary>
    /// <returns></returns>
    string ValidateScope()
    {
      ValidationEntry validationEntry = null;

      string variableIsMissing = Settings.Default.StringIsMissing;
      string messageText = Settings.Default.Count3Character;
      bool canEmpty = false;
      // Uses the same letters-only default as ValidateDatatype; the target id varScopeCmb selects
      // its own configuration entry.
      string regexMessage = @"[A-Za-z]{2,20}";
      if (ConfigImporter.ValidationEntries.Count > 0)
      {
        validationEntry =
            ConfigImporter.ValidationEntries.
            Find(myv => myv.TargetId.Equals("varScopeCmb")) as ValidationEntry;

      }

      if (validationEntry != null)
      {
        regexMessage = validationEntry.RegularExpression;
        canEmpty = validationEntry.CanEmpty;

        if (DictionaryImporter.ConfigDictionary.Count > 0)
        {
          messageText = DictionaryImporter.ConfigDictionary[validationEntry.MessageRefId];
        }
      }

      Regex regex = new Regex(regexMessage);
      if (DictionaryImporter.ConfigDictionary.Count > 0)
      {
          variableIsMissing = DictionaryImporter.ConfigDictionary["tbxval00002"];
      }

      if (IsStringMissing(Scope) && canEmpty)
      {
          return null;
      }

      if (IsStringMissing(Scope) && !canEmpty)
      {
          return variableIsMissing;
      }

      if (regex.Match(Scope).Success && regex.Match(Scope).Value == Scope)
      {
          return null;
      }
      else
      {
          return messageText;
      }

    }

    /// <summary>
    /// Determines whether [is string missing] check text value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    bool IsStringMissing(string value)
    {
        // Whitespace-only input counts as missing, so it takes the canEmpty branches and never
        // reaches the pattern check.
        return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
    }

    #endregion

    /// <summary>
    /// Toes the string. -used for CRC
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {

      string ausgabe = string.Empty;
      string hs = string.Empty;

      // Fourteen values are joined without separators using the de-DE culture. Booleans appear as
      // True or False, and CRC itself is not part of the string.
      ausgabe = string.Format(new CultureInfo("de-DE"), "{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}",
        Id, CecName, IecName, DataType, IsBooleanDataType, FetchIecName, OpcPathName, Scope, Description, PId, IsCeObject, IsConflict, IsChanged,
        IsVerified);

      // reflist: kleine, das selbe wie oben..
      for (int index = 0; index < RefList.Count; index++)
      {
          // Each reference appends RefId, SourceId, SourceName, SourceType and CeObjectId in that
          // order, so reordering RefList changes the resulting string.
          hs = hs + string.Format(new CultureInfo("de-DE"), "{0}{1}{2}{3}{4}",
            RefList[index].RefId,
              RefList[index].SourceId, RefList[index].SourceName, RefList[index].SourceType, RefList[index].CeObjectId);
      }

      // The reference text follows the field text; with an empty RefList, the result is the field
      // text alone.
      ausgabe = ausgabe + hs;
      return ausgabe;


    }





  }
}
