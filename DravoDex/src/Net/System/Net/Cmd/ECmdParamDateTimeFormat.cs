/*
 * Date-time formats for command parameters; YYYYMMDDHHMM is the only member, with value zero.
 */
namespace DravoDex.Net.System.Net.Cmd
{
    public enum ECmdParamDateTimeFormat
    {
        YYYYMMDDHHMM,
    }
}
