/*
 * Reads a workbook that describes a database schema and fills a DbData model with its version,
 * last update number, domains and tables. Run works in that order: domains come from the first
 * sheet whose marker cell matches, then each sheet goes to a fresh AnalyzerTable. AnalyzerTable
 * looks field types up in the domain list and throws when one is missing. Domains are resolved in
 * two passes: rows are first read with any basic type named directly, then alias domains are
 * followed to a domain that names a basic type, and its real type and size are copied.
 */
using OfficeOpenXml;
using OfficeOpenXml.FormulaParsing.Utilities;
using OfficeOpenXml.Utils;
using System;
using System.Linq;

using System.Xml.Serialization;
using System.Xml.Schema;
using DravoDex.Net.Office;
using NLog.Layouts;

namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    public class Analyzer
    {
        /// <summary>
        /// Receives progress messages; if StatusdDispFunc is null, every status call does nothing.
        /// </summary>
        public delegate void StatusDispDelegate(string msg);

        /// <summary>
        /// Run fills this but never clears it, so a second Run appends to the same domain and table
        /// lists.
        /// </summary>
        private DbData _Data = new DbData();
        public DbData Data { get { return _Data; } }

        private AnalyzeParams _Params;
        public AnalyzeParams Params { get { return _Params; } }

        public StatusDispDelegate StatusdDispFunc;
        protected void _StatusDisp(string msg)
        {
            if (StatusdDispFunc == null) return;
            else StatusdDispFunc(msg);
        }

        /// <summary>
        /// A null argument gets a default AnalyzeParams, so _Params is never null.
        /// </summary>
        public Analyzer(AnalyzeParams param = null)
        {
            if (param == null)
            {
                _Params = new AnalyzeParams();
            }
            else
            {
                _Params = param;
            }
        }

        public void Run(ExcelWorkbook xls)
        {
            _StatusDisp("Staring analyze...");

            // Both lookups find sheets by the names in Params and run before the domain and table
            // passes, so a failure here stops Run before any domain or table is read.
            Data.Version = _GetTablDefVersion(xls);
            Data.LastUpdateNo = _GetLastUpdateNo(xls);

            // Domain
            _StatusDisp("Analyzing domains...");
            // Only the first sheet whose marker cell holds DomainsMagicHeaderValue is read; the
            // break skips any later match. With no match Data.Domains stays empty, and any table
            // sheet with a field row will throw.
            foreach (ExcelWorksheet sheet in xls.Worksheets)
            {
                var val = sheet.GetCellValueString(_Params.DomainsMagicHeaderCell);
                if (val == _Params.DomainsMagicHeaderValue)
                {
                    _AnalyzeDomains(sheet);
                    break;
                }
            }

            _StatusDisp("Analyzing tables...");
            foreach (ExcelWorksheet sheet in xls.Worksheets)
            {
                // A new instance per sheet is needed because AnalyzerTable.Run calls Init on its
                // own TableData and clears its lists in place; reusing one would empty a table
                // already added to Data.Tables.
                AnalyzerTable at = new AnalyzerTable();
                _StatusDisp( "Analyzing worksheet[" + sheet.Name + "]...");
                at.StatusdDispFunc = this.StatusdDispFunc;
                // Run returns the field count; zero means a non-table sheet or one with no fields,
                // and such sheets are left out.
                if (at.Run(_Params, Data.Domains, sheet) > 0)
                {
                    Data.Tables.Add(at.Data);
                }
            }
        }

        /// <summary>
        /// Keeps the version cell text from index 4 on, which is the length of "Ver. " minus one; a
        /// cell shorter than four characters makes Substring throw.
        /// </summary>
        private string _GetTablDefVersion(ExcelWorkbook xls)
        {
            return xls.Worksheets[_Params.VersionSheetName].GetCellValueString(_Params.VersionCell).Substring(("Ver. ").Length - 1);
        }

        /// <summary>
        /// Scans rows 10 through 29 of LastUpdateNoColumn and returns the first non-empty cell
        /// parsed as an int, so non-numeric text throws FormatException; if all 20 cells are empty
        /// it returns 0.
        /// </summary>
        private int _GetLastUpdateNo(ExcelWorkbook xls)
        {
            ExcelWorksheet sheetUpdate = xls.Worksheets[_Params.LastUpdateNoSheetName];
            for (int row = 10; row < 30; row++)
            {
                string lastUpdateNo = Convert.ToString(sheetUpdate.GetCellValue(_Params.LastUpdateNoColumn, row));
                if (!string.IsNullOrEmpty(lastUpdateNo))
                {
                    return int.Parse(lastUpdateNo);
                }
            }

            return 0;
        }

        private void _AnalyzeDomains(ExcelWorksheet sheet)
        {
            // Rows are read from FieldStartRow until FieldSkipBreakRow empty name cells come in a
            // row; with a limit of 3, a single blank row between entries resets the count and
            // reading goes on.
            int row = Params.FieldStartRow;
            int emptyCnt = 0;
            while (true)
            {
                if (sheet.GetCellValueString(Params.FieldNameEnColumn, row) == "")
                {
                    emptyCnt++;
                    if (emptyCnt >= Params.FieldSkipBreakRow)
                    {
                        break;
                    }
                }
                else
                {
                    emptyCnt = 0;
                    // A full-width dash in the name cell marks a row to skip; the row still counts
                    // as non-empty and resets emptyCnt.
                    if (sheet.GetCellValueString(Params.FieldNameEnColumn, row) != "－")
                    {
                        DomainData d = new DomainData
                        {
                            NameEn = sheet.GetCellValueString(Params.FieldNameEnColumn, row),
                            NameJp = sheet.GetCellValueString(Params.FieldNameJpColumn, row),
                            DomainType = {
                                Name = sheet.GetCellValueString(Params.FieldTypeColumn, row),
                                Size = sheet.GetCellValueString(Params.FieldSizeColumn, row)
                            }
                        };

                        // The basic type is matched on the domain's own English name, and the
                        // typed Size replaces the cell text only when it is set. For sized types
                        // that is RealType.Size, which is still empty at this point.
                        _BasicFieldInfo typeInfo = _GetBasicTypeInfo(d);
                        d.DomainType.FieldType = typeInfo.FieldType;
                        d.DomainType.Size = string.IsNullOrEmpty(typeInfo.Size) ? d.DomainType.Size : typeInfo.Size;

                        Data.Domains.Add(d);
                    }
                }
                row++;
            }

            // This second pass runs only after every row is loaded, so an alias can point at a
            // domain listed further down.
            foreach (var domain in Data.Domains)
            {
                EFieldType fieldType = EFieldType.UNSET;
                string size = "";
                _DomainGetRealType(domain, ref fieldType, ref size);
                // Still UNSET when no other domain is named by this domain's type cell; the
                // domain's own English name must then be a basic type name, or the exception below
                // stops the analysis.
                if (domain.RealType.FieldType == EFieldType.UNSET)
                {
                    // Domainにあった直接指定の型
                    _BasicFieldInfo typeInfo = _GetBasicTypeInfo(domain);
                    domain.RealType.FieldType = typeInfo.FieldType;
                    domain.RealType.Size = typeInfo.Size;
                    if (domain.RealType.FieldType == EFieldType.UNSET)
                    {
                        throw new ArgumentOutOfRangeException("Domain", domain.NameEn, "型の定義が不明なDomainです");
                    }
                }
            }
        }

        /// <summary>
        /// Result of matching a name against the built-in type names; Size is set only for the
        /// character types and is null otherwise.
        /// </summary>
        private class _BasicFieldInfo
        {
            public EFieldType FieldType;
            public string Size;
        }
        /// <summary>
        /// Matches the domain's upper-cased English name, not its type cell, against a fixed set of
        /// names; INTEGER maps to INT8 and REAL maps to DOUBLE, and any other name gives UNSET. For
        /// the six character types Size is copied from RealType.Size, so it is empty until a real
        /// size has been stored.
        /// </summary>
        private _BasicFieldInfo _GetBasicTypeInfo(DomainData domain)
        {
            string typeNameUpper = domain.NameEnUpper;
            _BasicFieldInfo typeInfo = new _BasicFieldInfo();
            typeInfo.FieldType = EFieldType.UNSET;

            if (typeNameUpper == "INTEGER")
            {
                typeInfo.FieldType = EFieldType.INT8;
            }
            else if (typeNameUpper == "INT1")
            {
                typeInfo.FieldType = EFieldType.INT1;
            }
            else if (typeNameUpper == "INT2")
            {
                typeInfo.FieldType = EFieldType.INT2;
            }
            else if (typeNameUpper == "INT4")
            {
                typeInfo.FieldType = EFieldType.INT4;
            }
            else if (typeNameUpper == "INT8")
            {
                typeInfo.FieldType = EFieldType.INT8;
            }
            else if (typeNameUpper == "UINT1")
            {
                typeInfo.FieldType = EFieldType.UINT1;
            }
            else if (typeNameUpper == "UINT2")
            {
                typeInfo.FieldType = EFieldType.UINT2;
            }
            else if (typeNameUpper == "UINT4")
            {
                typeInfo.FieldType = EFieldType.UINT4;
            }
            else if (typeNameUpper == "UINT8")
            {
                typeInfo.FieldType = EFieldType.UINT8;
            }
            else if (typeNameUpper == "BOOL")
            {
                typeInfo.FieldType = EFieldType.BOOL;
            }
            else if (typeNameUpper == "SERIAL")
            {
                typeInfo.FieldType = EFieldType.SERIAL;
            }
            else if (typeNameUpper == "REAL")
            {
                typeInfo.FieldType = EFieldType.DOUBLE;
            }
            else if (typeNameUpper == "SINGLE")
            {
                typeInfo.FieldType = EFieldType.SINGLE;
            }
            else if (typeNameUpper == "DOUBLE")
            {
                typeInfo.FieldType = EFieldType.DOUBLE;
            }
            else if (typeNameUpper == "CHAR")
            {
                typeInfo.FieldType = EFieldType.CHAR;
                typeInfo.Size = domain.RealType.Size;
            }
            else if (typeNameUpper == "VARCHAR")
            {
                typeInfo.FieldType = EFieldType.VARCHAR;
                typeInfo.Size = domain.RealType.Size;
            }
            else if (typeNameUpper == "JCHAR")
            {
                typeInfo.FieldType = EFieldType.JCHAR;
                typeInfo.Size = domain.RealType.Size;
            }
            else if (typeNameUpper == "JVARCHAR")
            {
                typeInfo.FieldType = EFieldType.JVARCHAR;
                typeInfo.Size = domain.RealType.Size;
            }
            else if (typeNameUpper == "NCHAR")
            {
                typeInfo.FieldType = EFieldType.NCHAR;
                typeInfo.Size = domain.RealType.Size;
            }
            else if (typeNameUpper == "NVARCHAR")
            {
                typeInfo.FieldType = EFieldType.NVARCHAR;
                typeInfo.Size = domain.RealType.Size;
            }
            else if (typeNameUpper == "TEXT")
            {
                typeInfo.FieldType = EFieldType.TEXT;
            }
            else if (typeNameUpper == "DATETIME")
            {
                typeInfo.FieldType = EFieldType.DATETIME;
            }
            else if (typeNameUpper == "DATE")
            {
                typeInfo.FieldType = EFieldType.DATE;
            }
            else if (typeNameUpper == "TIME")
            {
                typeInfo.FieldType = EFieldType.TIME;
            }
            else if (typeNameUpper == "BLOB")
            {
                typeInfo.FieldType = EFieldType.BLOB;
            }
            else
            {
                typeInfo.FieldType = EFieldType.UNSET;
            }

            return typeInfo;
        }

        /// <summary>
        /// Follows a domain's type cell to another domain by exact, case-sensitive English name,
        /// excluding the domain itself, and returns false when nothing matches. Example: domain
        /// CODE with type cell VARCHAR finds domain VARCHAR; if VARCHAR's own type cell does not
        /// start with DomainAliasPrefix, VARCHAR's real type is resolved from its name when still
        /// UNSET and is then copied, so CODE gets a VARCHAR real type.
        /// </summary>
        private bool _DomainGetRealType(DomainData domain, ref EFieldType fieldType, ref string size)
        {
            // Domain別名に定義されていた場合

            // Domainを検索する
            var find_domain = Data.Domains.Where(d => (d.NameEn == domain.DomainType.Name) && (d.NameEn != domain.NameEn));
            if (find_domain.Count() == 0)
            {
                // 見つからなかったらfalse
                return false;
            }

            var date_domain = find_domain.ElementAt(0);
            // A target whose type name is shorter than DomainAliasPrefix is not an alias.
            if (date_domain.DomainType.Name.StartsWith(Params.DomainAliasPrefix, StringComparison.Ordinal))
            {
                // The target is itself an alias, so the lookup continues down the chain from it.
                return _DomainGetRealType(date_domain, ref fieldType, ref size);
            }
            else
            {
                // The second pass may not have reached the target yet, so its real type is filled
                // here on demand.
                if (date_domain.RealType.FieldType == EFieldType.UNSET)
                {
                    _BasicFieldInfo typeInfo = _GetBasicTypeInfo(date_domain);
                    date_domain.RealType.FieldType = typeInfo.FieldType;
                    date_domain.RealType.Size = typeInfo.Size;
                }
                // 別名ではなかったので型と桁数をコピーする
                domain.RealType.FieldType = date_domain.RealType.FieldType;
                domain.RealType.Size = date_domain.RealType.Size;
                return true;
            }
        }
    }
}
