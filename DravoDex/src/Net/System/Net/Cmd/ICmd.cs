namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// Marks a command class that CmdEncoder turns into binary, JSON and text, and back.
    /// </summary>
    public interface ICmd
    {
    }
}
