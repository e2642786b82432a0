/*
 * Builds SQL text from XlsDocument.TableData. It emits a view section wrapped in marker comments
 * that carry NameJp, and one CREATE INDEX statement for each index that has fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DravoDex.Net.System.Data.Common.Schema.Generator
{
    /// <summary>
    /// SQL生成base
    /// </summary>
    public abstract class GeneratorSQLBase : GeneratorBase
    {
        /// <summary>
        /// View作成部
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override string _GenView(XlsDocument.TableData data)
        {
            var src = new StringBuilder();
            src.Append("\n");
            src.Append("/* ↓↓↓ " + data.NameJp + " ↓↓↓ */\n");
            // With empty SQL text, only the two marker lines are emitted.
            if (data.SQL.Length > 0)
            {
                src.Append("\n");
                src.Append(data.SQL);
                src.Append(";\n");
            }
            src.Append("/* ↑↑↑ " + data.NameJp + " ↑↑↑ */\n");
            return src.ToString();
        }

        /// <summary>
        /// Index作成部
        /// </summary>
        /// <param name="data"></param>
        protected override List<string> _GenTable_Indexes(XlsDocument.TableData data)
        {
            var results = new List<string>();
            var src = new StringBuilder();
            // Numbering starts at 1, so the entry at position 0 of Indexes is never emitted here;
            // indexes with no fields are skipped.
            for (int indexNo = 1; indexNo < data.Indexes.Count; indexNo++)
            {
                if (data.Indexes[indexNo].Fields.Count > 0)
                {
                    src.Clear();
                    // Non-unique statements use seven spaces, the width of " UNIQUE", so both
                    // forms line up.
                    src.Append("CREATE " + (data.Indexes[indexNo].IsUnique ? " UNIQUE" : "       ") + " INDEX");
                    src.Append(" " + data.NameEn + "_idx" + indexNo);
                    src.Append(" ON " + data.NameEn + " (");
                    // Fields are ordered by their position within this index. For example, unique
                    // index 2 of table T on a then b gives "CREATE  UNIQUE INDEX T_idx2 ON T (a
                    // ,b);".
                    src.Append(string.Join(" ,", data.Indexes[indexNo].Fields.OrderBy(f => f.Indexes[indexNo]).Select(f => f.NameEn)));
                    src.Append(");\n");
                    results.Add(src.ToString());
                }
            }
            return results;
        }
    }
}
