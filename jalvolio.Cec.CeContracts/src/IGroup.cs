/*
 * A named group of cause and effect references, with a Show flag and a duplicate marker. Members
 * are stored as ICeObjectRef entries, not as the objects themselves.
 */
using System;
using System.Collections.Generic;

namespace jalvolio.Cec.CeContracts
{
    public interface IGroup:ICloneable
    {
        bool IsDuplicated { get; set; }
        string Id { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        bool Show { get; set; }
		List<ICeObjectRef> Causelist { get; set; }
        List<ICeObjectRef> Effectlist { get; set; }
    }
}
