/*
 * A header plus the lines TAndC_Master_Save stores with it; an id of zero means a new header.
 */
using System.Collections.Generic;

namespace VeldaLor.Models.Entity
{
    public class TAndC_Header
    {
        public int TAndC_Header_Id { get; set; }
        public string Title { get; set; }
        public List<TAndCEntity> Details { get; set; }
    }
}
