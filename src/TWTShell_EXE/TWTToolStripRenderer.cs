using System.Windows.Forms;

namespace TWTShell_EXE
{
	/// <summary>
	/// Professional renderer for the shell's tool strips, with square edges.
	/// </summary>
	internal class TWTToolStripRenderer : ToolStripProfessionalRenderer
	{
		public TWTToolStripRenderer()
		{
			RoundedEdges = false;
		}
	}
}
