/*
 * Write-only Text plus Clear; InheritedExport makes MEF export every implementing type.
 */
using System.ComponentModel.Composition;

namespace jalvolio.Cec.CeContracts
{
    [InheritedExport(typeof(IOutputService))]
    public interface IOutputService
    {
        string Text { set; }
        void Clear();
    }
}
