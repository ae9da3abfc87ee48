/*
 * Names a reporting handler with two lists of column names.
 */
using System.Collections.Generic;

namespace Dorlavio.Common.Domain;

public class ReportingHandlersItem
{
    public string Name { get; set; }
    public List<string> UiColumns { get; set; }
    public List<string> BrainRequiredColumns { get; set; }
}
