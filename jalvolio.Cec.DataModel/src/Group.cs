/*
 * Models a group that holds two lists of object references, and validates its Name and Description
 * through IDataErrorInfo. Each validator starts from built-in patterns and messages. It then
 * overrides them with the ConfigImporter validation entry whose target id matches, and with texts
 * from DictionaryImporter. Finally it runs a missing check, a duplicate check (Name only) and a
 * whole-string pattern check. IsValid and the error indexer both go through GetValidationError, so
 * changing ValidatedProperties or its switch affects both. Clone builds a copy with fresh
 * reference objects.
 */
using System;
using System.Collections.Generic;

using jalvolio.Cec.Configuration;
using jalvolio.Cec.DataModel.Properties;
using jalvolio.Cec.CeContracts;

using System.ComponentModel;
using System.Text.RegularExpressions;


namespace jalvolio.Cec.DataModel
{
  /// <summary>
  /// Errors are recomputed on every query and never stored. A change to Name, Description,
  /// IsDuplicated or the imported configuration shows up at the next check.
  /// </summary>
  public class Group : IDataErrorInfo, IGroup, ICloneable
  {

		/// <summary>
		/// Only these two names can produce an error. IsValid walks exactly these, and
		/// GetValidationError returns null for any other property.
		/// </summary>
		static readonly string[] ValidatedProperties = new string[]{
                  "Name",
                  "Description",
                   };
		public Group()
		{
			 Id = string.Empty;
			 Name = string.Empty;
			 Description = string.Empty;
			 Show = false;
			 
			 Causelist = new List<ICeObjectRef>();
			 Effectlist = new List<ICeObjectRef>();
			 		 
		}

    /// <summary>
    /// Set from outside. ValidateName returns the existing-name message when this is true, but only
    /// after Name passes the missing check and before the pattern is tried.
    /// </summary>
    public Boolean IsDuplicated { get; set; }

		public string Id {get; set; }
		public string Name {get; set; }
		public string Description {get; set; }
		public Boolean Show {get; set; }

		public List<ICeObjectRef> Causelist {get; set;}
		public List<ICeObjectRef> Effectlist {get; set;}

	

   /// <summary>
   /// Clones this instance.
   /// </summary>
   /// <returns></returns>
   public Object Clone()
   {
      // Each reference in both lists becomes a new CeObjectRef with IdRef, NameRef and
      // DescriptionRef copied. Editing a reference in the clone therefore leaves the original
      // untouched.
      Group clonedGroup = new Group();
    
      clonedGroup.Show = Show;
      clonedGroup.Id = Id;
      clonedGroup.Description = Description;
      clonedGroup.Name = Name;

      // When a source list is null, the clone keeps the empty list its own constructor created
      // instead of null.
      if (Causelist != null)
      {
        clonedGroup.Causelist = new List<ICeObjectRef>();
        // The foreach casts each element to CeObjectRef, so the lists must hold only that concrete
        // type or the loop throws InvalidCastException.
        foreach (CeObjectRef ceObjectRef in Causelist)
        {
          clonedGroup.Causelist.Add(new CeObjectRef
          {
            IdRef = ceObjectRef.IdRef, 
            NameRef = ceObjectRef.NameRef, 
            DescriptionRef = ceObjectRef.DescriptionRef});
        }
      }

      if (Effectlist != null)
      {
        clonedGroup.Effectlist = new List<ICeObjectRef>();
        foreach (CeObjectRef ceObjectRef in Effectlist)
        {
          clonedGroup.Effectlist.Add(new CeObjectRef
          {
            IdRef = ceObjectRef.IdRef, 
            NameRef = ceObjectRef.NameRef, 
            DescriptionRef = ceObjectRef.DescriptionRef});
        }
      }
      return clonedGroup;

   }


      #region IDataErrorInfo Members
      string IDataErrorInfo.Error
      {
         // No object-level error is reported; every message comes per property through the indexer
         // below.
         get { return null; }
      }
      string IDataErrorInfo.this[string propertyName]
      {
         get { return this.GetValidationError(propertyName); }
      }

      #endregion

      #region Validation
      public bool IsValid
      {
        get
        {
          foreach (string property in ValidatedProperties)
            if (GetValidationError(property) != null)
              return false;

          return true;
        }
        // IsValid is computed from the validated properties, so the setter stores nothing.
        set
        {
        }
      }

      #endregion

      #region Private Helpers
      string GetValidationError(string propertyName)
      {
         // Names outside ValidatedProperties, such as Id or Show, always get null here.
         if (Array.IndexOf(ValidatedProperties, propertyName) < 0)
            return null;

         string error = null;

         switch (propertyName)
         {
          case "Name":
              error = this.ValidateName();
              break;
          case "Description":
              error = this.ValidateDescription();
              break;
      }

      return error;

   }

	  // Validation: name
      /// <summary>
      /// Validates the name.
      /// </summary>
      /// <returns></returns>
      string ValidateName()
      {
        // Values are resolved in order: built-in defaults, then the grNameTxt configuration entry
        // if found, then dictionary texts when the dictionary has entries. Later steps overwrite
        // earlier ones.
        ValidationEntry validationEntry = null;

          

          string variableIsMissing = Settings.Default.StringIsMissing;
          string nameIsExisting = "Error: name existing!";
          string messageText = Settings.Default.Count3Character;
          bool canEmpty = false;
          // The default pattern needs a letter followed by 5 to 20 letters, digits, underscores or
          // whitespace, so 6 to 21 characters in total.
          string regexMessage = @"[A-Za-z][0-9A-Za-z_\s]{5,20}";
          if (ConfigImporter.ValidationEntries.Count > 0 )
          {
              validationEntry =
                  ConfigImporter.ValidationEntries.
                  Find(myv => myv.TargetId.Equals("grNameTxt")) as ValidationEntry;

          }

          // A found entry replaces both the pattern and the empty rule. Its message replaces the
          // default only when the dictionary has entries, and is then looked up by MessageRefId.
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

          // A blank or whitespace-only Name passes only when the configuration allows empty.
          // Without a configuration entry, canEmpty stays false and the missing message is
          // returned.
          if (IsStringMissing(Name) && canEmpty)
          {
              return null;
          }


          if (IsStringMissing(Name) && !canEmpty)
          {
              return variableIsMissing;
          }

          if (IsDuplicated)
          {

              return nameIsExisting;
          }

          // Match finds the first occurrence anywhere, so comparing its Value with Name enforces a
          // whole-string match. Pump_01 passes, 1Pump_01 matches only Pump_01 and fails, and a
          // 25-letter name matches only its first 21 characters and fails.
          if (regex.Match(Name).Success && regex.Match(Name).Value == Name)
          {
              return null;
          }
          else
          {
              return messageText;
          }

     }

     /// <summary>
     /// Follows the same flow as ValidateName, keyed by grDescTxt, but without a duplicate check.
     /// The default pattern needs a leading word character, then word characters, whitespace, dots,
     /// underscores, hyphens or angle brackets.
     /// </summary>
     string ValidateDescription()
     {

         ValidationEntry validationEntry = null;

         string variableIsMissing = Settings.Default.StringIsMissing;
         string messageText = Settings.Default.Count3Character;
         bool canEmpty = false;
         string regexMessage = @"\w+[\w\s._\-<>]*";
         if (ConfigImporter.ValidationEntries.Count > 0)
         {
             validationEntry =
                 ConfigImporter.ValidationEntries.
                 Find(myv => myv.TargetId.Equals("grDescTxt")) as ValidationEntry;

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
	  /// Null, empty and whitespace-only strings all count as missing, so a value of three spaces
	  /// is treated like an empty one.
	  /// </summary>
	  bool IsStringMissing(string value)
	  {
		   return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
	  }

    }
      #endregion

}
