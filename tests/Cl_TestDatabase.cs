using System;
using System.Data.SqlClient;
using System.Threading;
using elmeTia.Dictionary.Dictionary.Business;
using elmeTia.Dictionary.Dictionary.Entity;
using elmeTia.Dictionary.Dictionary.Utilities;
using elmeTia.Utilities;

namespace elmeTia.Dictionary.Tests
{
    /// <summary>
    /// The connection a host program opens (ELMETIA_CONNECTION, set by run.sh), its users, and
    /// fresh program ids and symbols so that each test sees only its own data.
    /// </summary>
    public static class Cl_TestDatabase
    {
        private static int vrcCounter = 1000;

        public static string ConnectionString
        {
            get { return Environment.GetEnvironmentVariable("ELMETIA_CONNECTION"); }
        }

        public static SqlConnection Open()
        {
            if (Cl_Connection.Connection == null)
            {
                Cl_Connection.Connection = new SqlConnection(ConnectionString);
                Cl_Connection.Connection.Open();
                Cl_ProgramProperties.User = new ClE_User { Id = 7, FullName = "Jan Kowalski" };
                Cl_ProgramProperties.SystemUser = new ClE_User { Id = 1, FullName = "System" };
            }
            return Cl_Connection.Connection;
        }

        public static int NewId()
        {
            return Interlocked.Increment(ref vrcCounter);
        }

        public static string NewSymbol()
        {
            return "S" + NewId();
        }

        public static ClE_Dictionary NewDictionary(DictionaryType vrpType, bool vrpTranslated = false, int vrpProgramId = 0)
        {
            ClE_Dictionary vrnDictionary = new ClE_Dictionary(vrpType) { Symbol = NewSymbol(), Name = "Słownik " + vrpType, Translated = vrpTranslated };
            vrnDictionary.Id = ClM_Dictionary.SaveDictionary(Open(), vrnDictionary, vrpProgramId == 0 ? NewId() : vrpProgramId);
            return vrnDictionary;
        }

        public static ClE_Value NewValue(ClE_Dictionary vrpDictionary, string vrpName, bool vrpActive = true)
        {
            ClE_Value vrnValue = new ClE_Value(vrpDictionary.Id) { Symbol = NewSymbol(), Name = vrpName, Active = vrpActive };
            vrnValue.Id = ClM_Value.SaveValue(Open(), vrnValue);
            return vrnValue;
        }

        /// <summary>
        /// Runs SQL of the test's own (for rows that the library has no save call for) with its
        /// values as parameters, and returns the first column of the first row.
        /// </summary>
        public static object Execute(string vrpSql, params object[] vrpValues)
        {
            using (SqlCommand vrnCommand = new SqlCommand(vrpSql, Open()))
            {
                for (int i = 0; i < vrpValues.Length; i++)
                {
                    vrnCommand.Parameters.AddWithValue("@p" + i, vrpValues[i]);
                }
                return vrnCommand.ExecuteScalar();
            }
        }
    }
}
