using System;
using System.Collections.Generic;
using System.IO;
using FreeSql;
using Garretor.Dispenser.Managers.ProcessUPHs;

namespace Garretor.Dispenser.UI
{
    /// <summary>
    /// What the whole program shares: the settings, the database and the managers by name.
    /// </summary>
    public class GlobalManager
    {
        public static GlobalManager Instance { get; } = new GlobalManager();

        private readonly Dictionary<string, object> _managers = new Dictionary<string, object>();

        public IFreeSql FreeSql { get; private set; }

        public DispConfig DispConfig { get; private set; }

        /// <summary>
        /// Opens the settings' database, creates its tables and registers the managers.
        /// </summary>
        public void Start(DispConfig dispConfig)
        {
            DispConfig = dispConfig;
            FreeSql = new FreeSqlBuilder().UseConnectionString(DataType.Sqlite, dispConfig.ConnectionString).Build();
            FreeSql.Ado.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")));
            _managers["ProcessUPHManager"] = new ProcessUPHManager(FreeSql, dispConfig.Work.Gradation);
        }

        public T GetManager<T>(string name)
        {
            return _managers.TryGetValue(name, out var manager) ? (T)manager : default(T);
        }
    }
}
