/*
 * Root of the symbol master file: the list of symbol types.
 */
using System.Collections.Generic;

namespace HazardMapCore.Entity.Master
{
    public class SymbolMasterEntity:BaseEntity
    {
        public List<SymbolTypeEntity> SymbolTypes { get; set; }
    }
}
