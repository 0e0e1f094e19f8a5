/*
 * Declares three read-only strings for ExternalTools2: two double-dash argument flags and a pipe
 * name suffix.
 */
#region Imports

using System.Windows.Forms;

#endregion

public static partial class ExternalTools2
{
	private static readonly string emptyArgument = "--empty";
	private static readonly string newInstanceArgument = "--newinstance";
	private static readonly string pipeNameSuffix = "echo-started";
}
