/*
 * Seven text fields of a variable, each paired with a bool flag that marks it read-only. The
 * spelling differs from IIecVariable, which uses ReadOnly, OpcPathName and PId, so mapping between
 * the two must be done field by field.
 */
namespace jalvolio.Cec.CeContracts
{
    public interface IFrameworkVariable
    {
        string IecName { get; set; }
        bool IecNameIsReadonly{ get; set; }
        
        string Datatype { get; set; }
        bool DatatypeIsReadonly { get; set; }
        
        string CecName { get; set; }
        bool CecNameIsReadonly { get; set; }
        
        string Scope { get; set; }
        bool ScopeIsReadonly { get; set; }
        
        string OpcPath { get; set; }
        bool OpcPathIsReadonly { get; set; }
        
        string Pid { get; set; }
        bool PidIsReadonly { get; set; }
        
        string Description { get; set; }
        bool DescriptionIsReadonly { get; set; }

        string ToString();
    }
}
