/*
 * Persists, loads and counts entities of one mapped type through NHibernate. Each call opens a new
 * session from the shared helper and disposes it before returning, so nothing is cached between
 * calls, and each write commits in its own transaction.
 */
using NHibernate;
using System;

namespace RailwayReservationSystem.Repository
{
    public interface IRepository<T> 
    {
		void addItem(T item);
		void removeItem(T item);
		void updateItem(T item);
		T getItemById(long item_id);
		int getItemCount(); 
    }
     
    // DB implementation.
    public class DBRepository<T> :IRepository<T>
	{
		public DBRepository()
		{
		}

		/// <summary>
		/// These are explicit interface members, so they can be called only through an
		/// IRepository&lt;T&gt; reference, not through a DBRepository&lt;T&gt; variable.
		/// </summary>
		void IRepository<T>.addItem(T item) 
		{
            using (ISession session = NHibernateHelper.Create().Session)
            {
                using (ITransaction t = session.BeginTransaction())
                {
                    session.Save(item);
                    t.Commit();
                }
            }
		}
		
        void IRepository<T>.removeItem(T item)
		{
            using (ISession session = NHibernateHelper.Create().Session)
            {
                using (ITransaction t = session.BeginTransaction())
                {
                    session.Delete(item);
                    t.Commit();
                }
            }
		}

		void IRepository<T>.updateItem(T item)
		{
            using (ISession session = NHibernateHelper.Create().Session)
            {
                using (ITransaction t = session.BeginTransaction())
                {
                    session.Update(item);
                    t.Commit();
                }
            }
		}
		
        T IRepository<T>.getItemById(long item_id)
		{
            using (ISession session = NHibernateHelper.Create().Session)
            {
                // Get returns null for a missing id, and the entity comes back detached because
                // its session is disposed on return.
                return session.Get<T>(item_id);
            }
		}

		int IRepository<T>.getItemCount() 
        {
            int count = 0;
            // The type name is used as the table name, so this only works when the mapped table is
            // named after the class.
            string class_name = typeof(T).Name;
            // The session only runs the raw SQL count; no transaction is started.
            using (ISession session = NHibernateHelper.Create().Session)
            {
                // MariaDB hands COUNT(*) back as a long, narrowed to int here.
                count = (int)session.CreateSQLQuery("SELECT COUNT(*) FROM " + class_name).UniqueResult<long>();
            }
            return count;
		}
	}
}
