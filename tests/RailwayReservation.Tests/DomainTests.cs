/*
 * Checks two things. CompositeKey equality must depend on the exact type and on both keys in
 * order. TicketCounter.IssueTicket must save users, train, tickets and passengers and link each
 * ticket to both sides. The booking test judges saving by the change in each repository's row
 * count, since the database is shared with other tests.
 */
using System.Collections.Generic;
using System.Linq;
using RailwayReservationSystem.Domain;
using RailwayReservationSystem.Repository;
using Xunit;

namespace RailwayReservation.Tests
{
    public class DomainTests
    {
        /// <summary>
        /// Exists only to show that a subclass with equal keys still doesn't count as equal.
        /// </summary>
        private class DerivedKey : CompositeKey
        {
            public DerivedKey(long u_key, long t_key) : base(u_key, t_key) { }
        }

        [Fact]
        public void CompositeKey_equals_only_a_key_of_its_own_type_with_both_keys_the_same()
        {
            CompositeKey key = new CompositeKey(1, 2);

            Assert.True(key.Equals(new CompositeKey(1, 2)));
            // Equal keys must give equal hash codes, or the keys would misbehave in hash-based
            // collections.
            Assert.Equal(key.GetHashCode(), new CompositeKey(1, 2).GetHashCode());
            Assert.False(key.Equals(new CompositeKey(1, 3)));
            Assert.False(key.Equals(new CompositeKey(3, 2)));
            // Swapping the two values gives an unequal key, so the order of the keys matters.
            Assert.False(key.Equals(new CompositeKey(2, 1)));
            Assert.False(key.Equals(new DerivedKey(1, 2)));
            Assert.False(key.Equals(null));
        }

        [Fact]
        public void IssueTicket_saves_the_booking_and_puts_the_ticket_on_both_sides()
        {
            IRepository<User> users = new DBRepository<User>();
            IRepository<Train> trains = new DBRepository<Train>();
            IRepository<Ticket> tickets = new DBRepository<Ticket>();
            IRepository<Person> persons = new DBRepository<Person>();
            Train train = new Train { TrainName = "Night Mail", TrainNo = 7 };
            User first = new User { UserLogin = "first" };
            User second = new User { UserLogin = "second" };
            // Counts are read before booking so the asserts compare differences, not absolute
            // totals.
            int userCount = users.getItemCount();
            int trainCount = trains.getItemCount();
            int ticketCount = tickets.getItemCount();
            int personCount = persons.getItemCount();

            TicketCounter tc = new TicketCounter();
            tc.IssueTicket(first, train, new List<Person> { new Person { Name = "Ada", Age = 36 } });
            // A second booking on the same train must not insert the train again.
            tc.IssueTicket(second, train, new List<Person> { new Person { Name = "Bea", Age = 20 }, new Person { Name = "Cy", Age = 9 } });

            Assert.Equal(userCount + 2, users.getItemCount());
            // Two bookings on one train add two users and two tickets, but only one train row.
            Assert.Equal(trainCount + 1, trains.getItemCount());
            Assert.Equal(ticketCount + 2, tickets.getItemCount());
            // Three passengers across the two tickets: one on the first, two on the second.
            Assert.Equal(personCount + 3, persons.getItemCount());
            Ticket ticket = Assert.Single(second.UserBookings);
            Assert.Equal(2, train.TrainBookings.Count);
            Assert.Contains(ticket, train.TrainBookings);
            Assert.Same(second, ticket.ReservedByUser);
            Assert.Same(train, ticket.ReservedForTrain);
            // The ticket's key is built from the saved user's and train's ids, in that order.
            Assert.Equal(new CompositeKey(second.UserId, train.TrainId), ticket.CompositeId);
            // Ticket numbers are numeric strings issued in sequence. If the first ticket is "41",
            // the second must be "42".
            Assert.Equal(int.Parse(first.UserBookings.Single().TicketNumber) + 1, int.Parse(ticket.TicketNumber));
        }
    }
}
