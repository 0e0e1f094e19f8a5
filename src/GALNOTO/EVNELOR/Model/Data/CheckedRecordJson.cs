/*
 * Data shape serialized by CheckedRecord; no naming policy is set there, so these snake_case
 * property names become the JSON keys as written.
 */
using System;


namespace GALNOTO.EVNELOR.Model.Data
{
    public class CheckedRecordJson
    {
        private string _pcName;
        private string _path;
        private string _hash;
        private DateTime _timestamp;

        /// <summary>
        /// System.Text.Json needs a public parameterless constructor to build instances when
        /// reading a record back.
        /// </summary>
        public CheckedRecordJson() { }
        public string pc_name { get => this._pcName; set => this._pcName = value; }
        public string path { get => this._path; set => this._path = value; }
        public string hash { get => this._hash; set => this._hash = value; }
        public DateTime timestamp { get => this._timestamp; set => this._timestamp = value; }
    }
}
