/*
 * Base for records with a validity window: a nullable StartDate, a non-nullable EndDate and a
 * Description. Each is stored in a plain private field with no checks.
 */
using System;

namespace _obmerix.ApiCalls.Models.Base
{
    public class TimedBaseModel
    {
        private DateTime? _StartDate;
        /// <summary>
        /// Because EndDate is a non-nullable DateTime, it holds DateTime.MinValue until someone
        /// sets it, while StartDate stays null.
        /// </summary>
        private DateTime _EndDate;
        /// <summary>
        /// the term not valid before
        /// </summary>
        public DateTime? StartDate
        {
            get { return this._StartDate; }
            set { this._StartDate = value; }

        }
        /// <summary>
        /// the term expiration
        /// </summary>
        public DateTime EndDate
        {
            get { return this._EndDate; }
            set { this._EndDate = value; }
        }
        private string _Description;
        public string Description
        {
            get { return this._Description; }
            set { this._Description = value; }
        }
    }
}
