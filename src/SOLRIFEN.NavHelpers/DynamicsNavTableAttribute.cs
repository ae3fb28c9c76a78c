/*
 * Maps an entity class to a company-prefixed table named "Company$Table". The company is read from
 * a static per-user dictionary and falls back to the configured default company. SetCurrentCompany
 * must run before the attribute is constructed, because the table name is fixed when the base
 * constructor runs.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Web;

namespace SOLRIFEN.NavHelpers
{
    [AttributeUsage( AttributeTargets.Class )]
    public sealed class DynamicsNavTableAttribute : TableAttribute
    {
        private string _dynamicsNavTableName = string.Empty;
        /// <summary>
        /// Shared by every attribute instance and thread, keyed by the value from getKey.
        /// </summary>
        private static ConcurrentDictionary<string, string> _usersChosenCompany = new ConcurrentDictionary<string, string>();

        public DynamicsNavTableAttribute( string dynamicsNavTableName )
            : base( GetCompanyTableName( dynamicsNavTableName ) )
        {
            _dynamicsNavTableName = dynamicsNavTableName;
        }

        public string DynamicsNavTableName
        {
            get
            {
                return _dynamicsNavTableName;
            }
        }

        public static void SetCurrentCompany( string company )
        {
            HttpContext hc = System.Web.HttpContext.Current;
            // Outside an HTTP request, or when the company is null or whitespace, nothing is
            // stored.
            if( null != hc && !String.IsNullOrWhiteSpace( company ) )
                _usersChosenCompany[getKey()] = company;
        }

        private static string getKey()
        {
            string key = String.Empty;

            HttpContext hc = System.Web.HttpContext.Current;
            if( null != hc )
            {
                // The key is the user name joined to the client address, so one user calling from
                // two addresses keeps two separate choices.
                key = hc.User.Identity.Name + hc.Request.UserHostAddress;
            }
            else
            {
                key = new Guid().ToString() + DateTime.Now.ToString() + new Random().ToString();
            }

            return key;
        }

        public static string GetCompanyTableName( string dynamicsNavTableName )
        {
            // Dots in the company become underscores: with company "A.B" and table "Item", the
            // result is "A_B$Item".
            return String.Format( CultureInfo.InvariantCulture, "{0}${1}", GetCurrentCompany().Replace( ".", "_" ), dynamicsNavTableName );
        }

        public static string GetCurrentCompany()
        {
            var key = getKey();
            string currentCompany = String.Empty;
            if( _usersChosenCompany.ContainsKey( key ) )
                currentCompany = _usersChosenCompany[key];

            // A missing entry or a blank stored value both fall back to the configured company.
            if( String.IsNullOrWhiteSpace( currentCompany ) )
            {
                currentCompany = SOLRIFEN.NavHelpers.Properties.Settings.Default.DynamicsNavCompany;
            }
            return currentCompany;
        }
    }
}
