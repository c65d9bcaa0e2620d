/*
 * A single, lazily built helper reads the NHibernate configuration, builds the session factory and
 * exports the schema once per process. Each read of Session then opens a fresh session from that
 * factory.
 */
using System;
using NHibernate;
using NHibernate.Cfg;

namespace RailwayReservationSystem.Repository
{
    internal class NHibernateHelper
    {
        // Singleton.

        private NHibernate.ISessionFactory sessionFactory;
        private static NHibernateHelper nHibHelper;

        private NHibernateHelper()
        {
            NHibernate.Cfg.Configuration configuration = new NHibernate.Cfg.Configuration();
            configuration.Configure();
            sessionFactory = configuration.BuildSessionFactory();
            NHibernate.Tool.hbm2ddl.SchemaExport st = new NHibernate.Tool.hbm2ddl.SchemaExport(configuration);
            // With these arguments the export prints nothing and runs the drop-and-create script
            // against the database.
            st.Execute(false, true, false);
        }

        public static NHibernateHelper Create()
        {
            if(nHibHelper == null)
            {
                try 
                {
                    nHibHelper = new NHibernateHelper();
                }
                catch(Exception)
                {
                    // On failure the error reaches the caller, and the next call retries construction.
                    nHibHelper = null;
                    throw;
                }
            }
            return nHibHelper;
        }

        public ISession Session
        {
            get 
            {
                // The caller owns the returned session and must dispose it, as IssueTicket does.
                return sessionFactory.OpenSession();
            }
        }
    }
}
