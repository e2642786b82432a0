/*
 * Reads one worksheet into a TableData. A header check decides whether the sheet describes a
 * table; rows are then read until a run of empty name cells, and each row becomes a field, an SPL
 * line or a SQL line. Field types are looked up in the domain list that Analyzer built, so that
 * list must be complete first. After the rows, index uniqueness is read from a header row, and
 * each index gets the fields marked for it, sorted by their cell text.
 */
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using DravoDex.Net.Office;

namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    public class AnalyzerTable
    {
        private AnalyzeParams _AnaParams;
        private List<DomainData> _Domains;
        private ExcelWorksheet _Sheet;
        private TableData _Data = new TableData();
        public TableData Data { get { return _Data; } }

        public Analyzer.StatusDispDelegate StatusdDispFunc;
        protected void _StatusDisp(string msg)
        {
            if (StatusdDispFunc == null) return;
            else StatusdDispFunc(msg);
        }

        public AnalyzerTable()
        {
        }

        /// <summary>
        /// Keeps references to the shared params and domain list, resets Data in place, and returns
        /// the number of fields read, which is 0 when the header check fails.
        /// </summary>
        public int Run(AnalyzeParams param, List<DomainData> domainList, ExcelWorksheet sheet)
        {
            _Domains = domainList;
            _AnaParams = param;
            _Sheet = sheet;
            Data.Init();

            if (_AnalyzeHeader() == null) return 0;

            _StatusDisp(
                "Analyzing worksheet[" + _Sheet.Name + "], " +
                "tableName[" + Data.NameEn + "]...");
            return _AnalyzeFields();
        }

        private TableData _AnalyzeHeader()
        {
            // The sheet counts as a table sheet only if the marker cell matches and the English
            // table name is non-empty; otherwise null tells Run to stop.
            if (_GetCellValue(_AnaParams.MagicHeaderCell) != _AnaParams.MagicHeaderValue) return null;
            var tableName = (_GetCellValue(_AnaParams.TableNameEnCell));
            if (tableName == "") return null;
            // IsView is set when the name begins with TableNameViewPrefix; Init has already
            // cleared it, so the else branch only repeats that for names shorter than the prefix.
            if (tableName.Length >= _AnaParams.TableNameViewPrefix.Length)
            {
                if (tableName.Substring(0, _AnaParams.TableNameViewPrefix.Length) == _AnaParams.TableNameViewPrefix)
                {
                    Data.IsView = true;
                }
            }
            else
            {
                Data.IsView = false;
            }

            Data.NameEn = _GetCellValue(_AnaParams.TableNameEnCell);
            Data.NameJp = _GetCellValue(_AnaParams.TableNameJpCell);
            Data.NameShortJp = _Sheet.Name;
            Data.TableSpace = _GetCellValue(_AnaParams.TableSpaceCell);

            return Data;
        }

        private int _AnalyzeFields()
        {
            int row = _AnaParams.FieldStartRow;
            int emptyCnt = 0;
            while (true)
            {
                if (_GetCellValue(_AnaParams.FieldNameEnColumn, row) == "")
                {
                    emptyCnt++;
                    if (emptyCnt >= _AnaParams.FieldSkipBreakRow)
                    {
                        break;
                    }
                }
                else
                {
                    emptyCnt = 0;
                    if (_GetCellValue(_AnaParams.FieldNameEnColumn, row) != "－")
                    {
                        // SPL/SQL判定
                        if ( _GetCellValue(_AnaParams.SPL_DudgeColumn, row) == _AnaParams.SPL_DudgeValue)
                        {
                            Data.SPL += _GetCellValue(_AnaParams.SPL_ValueColumn, row) + "\n";
                        }
                        else if (_GetCellValue(_AnaParams.SQL_DudgeColumn, row) == _AnaParams.SQL_DudgeValue)
                        {
                            Data.SQL += _GetCellValue(_AnaParams.SQL_ValueColumn, row) + "\n";
                        }
                        else
                        {
                            FieldData f = new FieldData
                            {
                                NameEn = _GetCellValue(_AnaParams.FieldNameEnColumn, row),
                                NameJp = _GetCellValue(_AnaParams.FieldNameJpColumn, row),
                                NotNull = _GetCellValue(_AnaParams.FieldNullColumn, row) != ""
                            };
                            // Throws ArgumentOutOfRangeException when the type cell names no
                            // domain, which ends the whole analysis.
                            _GetFieldDataType(f, row);

                            // Slot 0 holds the primary key cell and slots 1 to 5 hold the key
                            // columns; an empty cell means the field is not in that index.
                            f.Indexes[0] = _GetCellValue(_AnaParams.FieldPKeyColumn, row);
                            f.Indexes[1] = _GetCellValue(_AnaParams.FieldKey1Column, row);
                            f.Indexes[2] = _GetCellValue(_AnaParams.FieldKey2Column, row);
                            f.Indexes[3] = _GetCellValue(_AnaParams.FieldKey3Column, row);
                            f.Indexes[4] = _GetCellValue(_AnaParams.FieldKey4Column, row);
                            f.Indexes[5] = _GetCellValue(_AnaParams.FieldKey5Column, row);

                            // Only the text before the first colon is kept and then trimmed, so "
                            // 0 : none" becomes "0"; an empty result leaves DefaultVal null.
                            string defaultVal = _GetCellValue(_AnaParams.FieldInitValColumn, row);
                            if (defaultVal.Contains(":"))
                            {
                                defaultVal = defaultVal.Split(new string[] { ":" }, StringSplitOptions.None).First();
                            }
                            defaultVal = defaultVal.Trim();
                            if (defaultVal.Any()) f.DefaultVal = defaultVal;

                            Data.Fields.Add(f);
                        }
                    }
                }
                row++;
            }

            if (Data.Fields.Count > 0)
            {
                // インデックスTypeをセット
                Data.Indexes[0].IsUnique = true;
                string indexColumnName;
                // IndexNum must stay below TableData.INDEX_NUM, the number of entries in
                // Data.Indexes; numbers above 5 read an empty column name.
                for (int indexNo = 1; indexNo <= _AnaParams.IndexNum; indexNo++)
                {
                    switch (indexNo)
                    {
                        case 1: indexColumnName = _AnaParams.FieldKey1Column; break;
                        case 2: indexColumnName = _AnaParams.FieldKey2Column; break;
                        case 3: indexColumnName = _AnaParams.FieldKey3Column; break;
                        case 4: indexColumnName = _AnaParams.FieldKey4Column; break;
                        case 5: indexColumnName = _AnaParams.FieldKey5Column; break;
                        default: indexColumnName = ""; break;
                    }
                    // An index is unique when its type cell starts with IndexUniquePrefix; the
                    // cell must be at least as long as the prefix, or Substring throws.
                    Data.Indexes[indexNo].IsUnique = (_GetCellValue(indexColumnName, _AnaParams.IndexTypeRow).Substring(0, _AnaParams.IndexUniquePrefix.Length) == _AnaParams.IndexUniquePrefix);
                }
                _CreateIndexes();
            }

            return Data.Fields.Count;
        }

        private string _GetCellValue(string columnName, int rowNo)
        {
            return _Sheet.GetCellValueString(columnName, rowNo);
        }
        private string _GetCellValue(string cellName)
        {
            return _Sheet.GetCellValueString(cellName);
        }

        /// <summary>
        /// DomainType takes the matched domain's type and type-cell name with the row's own size;
        /// RealType takes the domain's resolved type and prefers the domain's real size. Example:
        /// row size "20" with a domain real size of "" gives RealType.Size 20, and a domain real
        /// size of "10" gives 10. A size that does not parse as an integer becomes 0.
        /// </summary>
        private void _GetFieldDataType(FieldData field, int rowNo)
        {
            string typeName = _GetCellValue(_AnaParams.FieldTypeColumn, rowNo);
            string typeNameUpper = typeName.ToUpper();
            string sizeVal = _GetCellValue(_AnaParams.FieldSizeColumn, rowNo);

            // Domain検索
            var find_domain = _Domains.Where(d => (d.NameEnUpper == typeNameUpper));
            if (find_domain.Count() == 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            var data_domain = find_domain.ElementAt(0);
            field.DomainType.FieldType = data_domain.DomainType.FieldType;
            field.DomainType.Name = data_domain.DomainType.Name;
            int integerVal;
            field.DomainType.Size = Int32.TryParse(sizeVal, out integerVal) ? integerVal : 0;

            field.RealType.FieldType = data_domain.RealType.FieldType;
            field.RealType.Name = data_domain.RealType.Name;
            if (data_domain.RealType.Size != "") sizeVal = data_domain.RealType.Size;
            field.RealType.Size = Int32.TryParse(sizeVal, out integerVal) ? integerVal : 0;
        }

        /// <summary>
        /// Rebuilds slots 0 through IndexNum inclusive from each field's index cells and orders the
        /// members by comparing the cell text as strings.
        /// </summary>
        private void _CreateIndexes()
        {
            for (int indexNo = 0; indexNo <= _AnaParams.IndexNum; indexNo++)
            {
                Data.Indexes[indexNo].Fields.Clear();
                // AddRange enumerates the query at once, so the lambdas see the current indexNo
                // and not a later value of the shared loop variable.
                Data.Indexes[indexNo].Fields.AddRange(
                    Data.Fields.Where((FieldData f) => {
                        return (f.Indexes[indexNo] != "");
                    })
                    .OrderBy(f => f.Indexes[indexNo])
                );
            }
        }

        /// <summary>
        /// Rebuilds index membership for an existing TableData, such as one loaded from XML,
        /// without reading a sheet; Data then refers to the given table.
        /// </summary>
        public void RecreateIndexes(AnalyzeParams param, TableData data)
        {
            _AnaParams = param;
            _Data = data;
            _CreateIndexes();
        }
    }
}
