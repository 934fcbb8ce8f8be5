/*
 * The header id that reads filter on; for the header read, zero means every header.
 */
namespace VeldaLor.Models.Entity
{
    public class TAndCFilter
    {
        public int TAndC_Header_Id { get; set; }
    }
}
