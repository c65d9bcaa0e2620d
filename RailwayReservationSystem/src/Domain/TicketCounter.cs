/*
 * Booking goes through IssueTicket, which opens a session from the shared NHibernate helper and
 * saves the user and the train. It then builds a Ticket, whose constructor links the ticket into
 * both booking sets and takes the next number from a static counter, and saves it, all inside one
 * transaction. The ticket's composite key copies the user and train ids after they have been
 * saved.
 */
using RailwayReservationSystem.Repository;
using System.Collections.Generic;
using NHibernate;

namespace RailwayReservationSystem.Domain
{
    public class Ticket
    {
        /// <summary>
        /// This constructor takes no number from the counter and leaves the ticket number, user and
        /// train unset.
        /// </summary>
        public Ticket()
        {
            this.CompositeId = new CompositeKey();
            this.Passengers = new List<Person>();
        }

        public Ticket(User user, Train train, IList<Person> passengers)
        {
            this.CompositeId = new CompositeKey();
            this.ReservedByUser = user;
            this.ReservedForTrain = train;
            this.CompositeId.trainKey = train.TrainId;
            this.CompositeId.userKey = user.UserId;
            user.UserBookings.Add(this);
            train.TrainBookings.Add(this);
            // The counter is static, shared by every ticket in the process and starting from zero,
            // so the first ticket built gets number "1".
            TicketCounter++;
            this.TicketNumber = TicketCounter.ToString();
            this.Passengers = passengers;
        }
        
        public virtual CompositeKey CompositeId { get; set; }
        public virtual string TicketNumber { get; set; }
        public virtual User ReservedByUser { get; set; }
        public virtual Train ReservedForTrain { get; set; }
        protected static int TicketCounter { get; set; }
        public virtual IList<Person> Passengers { get; set; }
    }

    public class TicketCounter
    {
        public TicketCounter()
        {
            
        }

        public void IssueTicket(User user, Train train, IList<Person> passengers)
        {
            IRepository<Ticket> ticket_repo = new DBRepository<Ticket>();
            using (ISession session = NHibernateHelper.Create().Session)
            {
                using (ITransaction t = session.BeginTransaction())
                {
                    // User and train are saved first so their generated ids exist before the
                    // ticket references them; ones saved by an earlier booking are updated, not
                    // inserted again.
                    session.SaveOrUpdate(user);
                    session.SaveOrUpdate(train);
                    Ticket t_pnr = new Ticket(user, train, passengers);
                    session.Save(t_pnr);
                    t.Commit();
                }
            }
        }
    }
}
