/*
 * Parses command-line arguments into public fields of a derived class. The constructor uses
 * reflection to find public fields that hold an ArgNo or ArgOption. It registers each one as a GNU
 * getopt long option, runs getopt, and records matches in HasArg and OptionValue. C# runs derived
 * field initializers before the base constructor, so the fields already hold their instances when
 * they are scanned. Arguments left after decoding go to OtherArgs.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Gnu.Getopt;
using System.Text;
using System;

namespace DravoDex.Net.System {
    public abstract class AppArgBase {

        /**
         * Return the number of getopt() decoding arguments.
         * @return number of getopt() decoding arguments.
         */
        public int DecodedArgNum { get; private set; }

        /**
         * Other arguments to getopt() stored here.
         * @return other arguments
         */
        public string[] OtherArgs { get; private set; }

        /**
         * init with default value
         * @param args application arguments ( from Main(string[] args) )
         * @param unknownArgException if unknown arguments is set, throw unknown exception
         *  default : not throw exception
         */
        public AppArgBase(string[] args, bool unknownArgException = false) {
            // The query is lazy, so it runs again at each enumeration below, reading the same
            // field instances each time.
            var pArgs = GetType().GetFields()
                .Where(f => f.GetValue(this) is ArgBase)
                .Select(f => f.GetValue(this) as ArgBase);

            List<LongOpt> lofList = new List<LongOpt>();
            foreach(var buf in pArgs) {
                if(buf.GetType() == typeof(ArgNo)) {
                    // The option's value is its position in lofList; Longind below is checked
                    // against that list.
                    lofList.Add(new LongOpt(buf.Arg, Argument.No, null, lofList.Count));
                } else if(buf.GetType() == typeof(ArgOption)) {
                    var _buf = (buf as ArgOption);
                    lofList.Add(new LongOpt(buf.Arg,
                        _buf.Require ? Argument.Required : Argument.Optional,
                        new StringBuilder(),
                        lofList.Count));
                }
            }
            // With an empty short-option string, only long options such as --name or --name=value
            // are recognised.
            Gnu.Getopt.Getopt r = new Gnu.Getopt.Getopt("",args, "",lofList.ToArray());

            int retCode = -1;
            while((retCode = r.getopt()) != -1) {
                // arg decoding

                // Long option of detection
                int longind = r.Longind;

                // コマンドラインオプション又は登録されてないオプションは除外
                if(longind < 0 || lofList.Count <= longind) {
                    // Without unknownArgException, an unrecognised option is skipped silently.
                    if(unknownArgException) {
                        throw new ArgumentException(r.Optstring);
                    }
                    continue;
                }

                LongOpt longopt = lofList[longind];

                // The lookup is by name, so if two fields share the same Arg, only the first one
                // found is ever marked.
                var arg = pArgs.FirstOrDefault(x => x.Arg == longopt.Name);
                if(arg == null) {
                    if(unknownArgException) {
                        throw new ArgumentException(string.Format("Unknown argument(Argument:[{0}])", longopt.Name));
                    }
                    continue;
                }
                arg.HasArg = true;
                // For example, a field new ArgOption("out") with args --out=a.txt x gets HasArg
                // true and OptionValue "a.txt".
                if(r.Optarg != null) {
                    (arg as ArgOption).OptionValue = r.Optarg;
                    continue;
                } else {
                    var option = (arg as ArgOption);
                    if(option != null) {
                        // A value-less option throws only when Require is true; an optional one
                        // keeps HasArg true and OptionValue null.
                        if(option.Require) {
                            throw new ArgumentNullException(string.Format("Argument option is null(Argument:[{0}])", arg.Arg));
                        }
                    }
                }
            }
            // Optind is the index of the first argument getopt did not consume; in the example
            // above, DecodedArgNum is 1 and OtherArgs is [x].
            this.DecodedArgNum = r.Optind;
            this.OtherArgs = args.Skip(this.DecodedArgNum).ToArray();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract class ArgBase {
            public const string PROP_ARG = "Arg";
            public const string PROP_HAS_ARG = "HasArg";
            public string Arg { get; private set; }
            public bool HasArg { get; internal set; }
            public ArgBase(string arg) {
                Arg = arg;
                HasArg = false;
            }

        }
        /**
         * Class of exists argument detection. 
         */
        public sealed class ArgNo : ArgBase {
            public ArgNo(string arg) : base (arg) {
            }
        }
        /**
         * Class of argument processing. 
         */
        public sealed class ArgOption : ArgBase {

            public const string PROP_REQUIRE = "Require";
            public const string PROP_OPTION_VALUE = "OptionValue";
            public bool Require { get; private set; }
            public string OptionValue { get; internal set; }
            /// <summary>
            /// Require defaults to true, so the option must carry a value unless false is passed.
            /// </summary>
            public ArgOption(string arg, bool require = true) : base (arg){
                this.OptionValue = null;
                this.Require = require;
            }
        }
    }
}
