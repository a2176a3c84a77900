/*
 * Describes one spreadsheet column for import: its title and position, plus an optional target
 * field, a field-type code and a default-value format.
 */
using System;

namespace Zenberex.VCS_SAAS.BLL.Import
{
    public class ExcelColumn
    {
        private string _title;
        private string _field;
        private int _index;

        private string _defaultValueFormate;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string Field
        {
            get { return _field; }
            set { _field = value; }
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public int FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        public string DefaultValueFormate
        {
            get { return _defaultValueFormate; }
            set { _defaultValueFormate = value; }
        }
        
        /// <summary>
        /// Starts at 0 unless set; the constructor sets only title and index, so Field and
        /// DefaultValueFormate stay null until assigned.
        /// </summary>
        private int _fieldType = 0;


        public ExcelColumn(string title, int index)
        {
            this._title = title;
            this._index = index;
        }
    }
}
