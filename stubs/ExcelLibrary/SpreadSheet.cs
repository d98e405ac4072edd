// Stand-in for ExcelLibrary.SpreadSheet: loads and saves .xls workbooks through NPOI.
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Workbook
    {
        private readonly HSSFWorkbook workbook;

        private Workbook(HSSFWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public static Workbook Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return new Workbook(new HSSFWorkbook(stream));
            }
        }

        public Worksheet[] Worksheets
        {
            get
            {
                var sheets = new Worksheet[workbook.NumberOfSheets];
                for (int i = 0; i < sheets.Length; i++)
                {
                    sheets[i] = new Worksheet(workbook.GetSheetAt(i));
                }
                return sheets;
            }
        }

        public void Save(string path)
        {
            using (var stream = File.Create(path))
            {
                workbook.Write(stream);
            }
        }
    }

    public class Worksheet
    {
        public readonly CellCollection Cells;

        internal Worksheet(ISheet sheet)
        {
            Cells = new CellCollection(sheet);
        }
    }

    public class CellCollection
    {
        private readonly ISheet sheet;

        internal CellCollection(ISheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// Unlike ExcelLibrary, whose indexer can also read a cell back, this stub only sets cells,
        /// and it writes each value into the sheet as text.
        /// </summary>
        public Cell this[int row, int column]
        {
            set
            {
                var sheetRow = sheet.GetRow(row) ?? sheet.CreateRow(row);
                (sheetRow.GetCell(column) ?? sheetRow.CreateCell(column)).SetCellValue(value.Value);
            }
        }
    }

    public class Cell
    {
        internal readonly string Value;

        public Cell(string value)
        {
            Value = value;
        }
    }
}
