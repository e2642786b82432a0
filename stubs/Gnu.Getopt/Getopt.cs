// Stand-in for the Gnu.Getopt package (not served here): the long-option parsing that
// DravoDex's AppArgBase calls, "--name", "--name=value" and "--name value". Parsing stops at
// the first argument that is not an option, or after "--".
using System.Text;

namespace Gnu.Getopt
{
    public enum Argument { No, Required, Optional }

    public class LongOpt
    {
        public LongOpt(string name, Argument hasArg, StringBuilder flag, int val)
        {
            Name = name;
            HasArg = hasArg;
            Flag = flag;
            Val = val;
        }

        public string Name { get; }
        public Argument HasArg { get; }
        public StringBuilder Flag { get; }
        public int Val { get; }
    }

    public class Getopt
    {
        private readonly string[] argv;
        private readonly LongOpt[] longOpts;

        public Getopt(string progName, string[] argv, string optstring, LongOpt[] longOpts)
        {
            this.argv = argv;
            this.longOpts = longOpts;
            Optstring = optstring;
        }

        public string Optstring { get; }
        public string Optarg { get; private set; }
        public int Optind { get; private set; }
        public int Longind { get; private set; } = -1;

        public int getopt()
        {
            Optarg = null;
            Longind = -1;
            if (Optind >= argv.Length || !argv[Optind].StartsWith("-") || argv[Optind] == "-")
            {
                return -1;
            }
            string arg = argv[Optind++];
            if (arg == "--")
            {
                return -1;
            }
            if (!arg.StartsWith("--"))
            {
                // Short options always give '?' here, because optstring is never read; the real
                // Getopt parses them from optstring.
                return '?';
            }
            string name = arg.Substring(2);
            string value = null;
            int eq = name.IndexOf('=');
            if (eq >= 0)
            {
                value = name.Substring(eq + 1);
                name = name.Substring(0, eq);
            }
            // Only an exact name matches here; the real Getopt also accepts an unambiguous
            // abbreviation.
            int index = System.Array.FindIndex(longOpts, o => o.Name == name);
            if (index < 0)
            {
                return '?';
            }
            Longind = index;
            LongOpt opt = longOpts[index];
            if (opt.HasArg == Argument.No)
            {
                if (value != null)
                {
                    return '?';
                }
            }
            else if (value == null && opt.HasArg == Argument.Required && Optind < argv.Length)
            {
                value = argv[Optind++];
            }
            Optarg = opt.HasArg == Argument.No ? null : value;
            if (opt.Flag != null)
            {
                opt.Flag.Length = 0;
                opt.Flag.Append(opt.Val);
                return 0;
            }
            return opt.Val;
        }
    }
}
