using System.Collections.Generic;

namespace BelmeMex
{
    /// <summary>
    /// A source of DocuSign envelope status rows, optionally filtered.
    /// </summary>
    public interface IStatusModel
    {
        /// <summary>
        /// Empty or whitespace means no filtering in the live implementation.
        /// </summary>
        string Filter { get; set; }

        IEnumerable<StatusListItem> Items { get; }
    }
}
