/*
 * Holds one variable's seven text properties, each paired with a bool flag; the setters accept any
 * value whatever the flags say.
 */
using jalvolio.Cec.CeContracts;

namespace jalvolio.Cec.Configuration {
  public class FrameworkVariable : IFrameworkVariable {
    public string IecName { get; set; }
    public bool IecNameIsReadonly { get; set; }
    public string Datatype { get; set; }
    public bool DatatypeIsReadonly { get; set; }
    public string CecName { get; set; }
    public bool CecNameIsReadonly { get; set; }
    public string Scope { get; set; }
    public bool ScopeIsReadonly { get; set; }
    public string OpcPath { get; set; }
    public bool OpcPathIsReadonly { get; set; }
    public string Pid { get; set; }
    public bool PidIsReadonly { get; set; }
    public string Description { get; set; }
    public bool DescriptionIsReadonly { get; set; }

    /// <summary>
    /// Joins IecName, Datatype and CecName with no separator, and a null one becomes empty: "x1",
    /// "BOOL" and "V1" give "x1BOOLV1". The culture does not change string arguments.
    /// </summary>
    public override string ToString() {
      return string.Format(new System.Globalization.CultureInfo("de-DE"), "{0}{1}{2}", this.IecName, this.Datatype, this.CecName);
    }
  }
}
