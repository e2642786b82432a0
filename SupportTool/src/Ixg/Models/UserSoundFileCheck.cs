/*
 * Checks user sound files by walking their RIFF chunks to compute play time; a file is valid when
 * _PlaySeconds returns a duration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// ユーザー音源（WAVファイル）のチェック
    /// </summary>
    public static class UserSoundFileCheck
    {
        /// <summary>ユーザー音源の合計再生時間の上限（秒）</summary>
        private const int _TOTAL_PLAY_TIME_MAX = 600;

        /// <summary>
        /// リニアPCMのWAVファイルか（RIFF/WAVE、fmt と data チャンクあり）
        /// </summary>
        public static bool WavFileCheck(string filePath) => _PlaySeconds(filePath) != null;

        /// <summary>
        /// WAVファイルの合計再生時間が上限以内か（totalPlayTime には上限の秒数を返す）
        /// </summary>
        public static bool WavFileTotalPlayTimeCheck(List<string> wavFiles, ref int totalPlayTime)
        {
            // Always set to the 600-second cap, not to the measured sum.
            totalPlayTime = _TOTAL_PLAY_TIME_MAX;
            // Files that cannot be read count as 0 seconds; 300.5 plus 299.5 sums to exactly 600
            // and still passes.
            return wavFiles.Sum(x => _PlaySeconds(x) ?? 0) <= _TOTAL_PLAY_TIME_MAX;
        }

        /// <summary>
        /// 再生時間（秒）、WAVファイルでなければ null
        /// </summary>
        private static double? _PlaySeconds(string filePath)
        {
            try
            {
                using (var reader = new BinaryReader(File.OpenRead(filePath)))
                {
                    if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF") return null;
                    reader.ReadInt32();
                    if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "WAVE") return null;
                    int byteRate = 0;
                    // Continues while a full 8-byte chunk header remains.
                    while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
                    {
                        var id = Encoding.ASCII.GetString(reader.ReadBytes(4));
                        var size = reader.ReadInt32();
                        if (id == "fmt ")
                        {
                            // Reads format, channels, sample rate and byte rate, 12 bytes in all,
                            // which is why the seek below uses size - 12; format 1 is PCM.
                            var format = reader.ReadInt16();
                            reader.ReadInt16();
                            reader.ReadInt32();
                            byteRate = reader.ReadInt32();
                            if (format != 1 || byteRate <= 0) return null;
                            reader.BaseStream.Seek(size - 12, SeekOrigin.Current);
                        }
                        else if (id == "data")
                        {
                            // A data chunk before fmt leaves byteRate at 0 and yields null;
                            // 1764000 bytes at 176400 bytes per second gives 10 seconds.
                            return byteRate > 0 ? (double)size / byteRate : (double?)null;
                        }
                        else
                        {
                            // A chunk with an odd size is followed by one pad byte, which is
                            // skipped here.
                            reader.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
                        }
                    }
                    return null;
                }
            }
            catch (Exception)
            {
                // Missing, locked or truncated files end up here.
                return null;
            }
        }
    }
}
