/*
 * Exercises DBRepository through a Train repository: adding and counting, loading by id with the
 * related objects, updating, removing a ticket with its passengers, and a missing id. Book creates
 * the data by issuing one ticket for two passengers on a new train. It returns that train, so its
 * id and bookings can be read afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using RailwayReservationSystem.Domain;
using RailwayReservationSystem.Repository;
using Xunit;

namespace RailwayReservation.Tests
{
    public class RepositoryTests
    {
        private readonly IRepository<Train> trains = new DBRepository<Train>();

        /// <summary>
        /// Each call uses a new train and user, so tests that run one after another don't share
        /// bookings.
        /// </summary>
        private static Train Book(string trainName, string login)
        {
            Train train = new Train { TrainName = trainName, TrainNo = 9 };
            List<Person> passengers = new List<Person> { new Person { Name = "Ann", Age = 30 }, new Person { Name = "Ben", Age = 5 } };
            new TicketCounter().IssueTicket(new User { UserLogin = login }, train, passengers);
            return train;
        }

        [Fact]
        public void Added_items_are_counted()
        {
            int before = trains.getItemCount();

            trains.addItem(new Train { TrainName = "Coastal", TrainNo = 1 });
            trains.addItem(new Train { TrainName = "Highland", TrainNo = 2 });

            Assert.Equal(before + 2, trains.getItemCount());
        }

        [Fact]
        public void Item_got_by_id_shows_its_bookings_after_the_session_closed()
        {
            Train booked = Book("Orient", "olga");

            // This is a fresh load, not the object Book returned.
            Train train = trains.getItemById(booked.TrainId);

            Assert.Equal("Orient", train.TrainName);
            // Reading the bookings and the user through the loaded train shows they are usable
            // from the returned object.
            Ticket ticket = Assert.Single(train.TrainBookings);
            Assert.Equal("olga", ticket.ReservedByUser.UserLogin);
            // The back-reference must be the same loaded train instance, not a second copy.
            Assert.Same(train, ticket.ReservedForTrain);
            // Names are sorted because the test doesn't rely on the order passengers come back in.
            Assert.Equal(new[] { "Ann", "Ben" }, ticket.Passengers.Select(p => p.Name).OrderBy(n => n));
        }

        [Fact]
        public void Updated_item_comes_back_changed()
        {
            // The rename is done on a loaded train, then written back through updateItem.
            Train train = trains.getItemById(Book("Old Name", "uma").TrainId);

            train.TrainName = "New Name";
            trains.updateItem(train);

            Assert.Equal("New Name", trains.getItemById(train.TrainId).TrainName);
        }

        [Fact]
        public void Removed_ticket_takes_its_passengers_with_it()
        {
            IRepository<Ticket> tickets = new DBRepository<Ticket>();
            IRepository<Person> persons = new DBRepository<Person>();
            Train train = Book("Removal", "rita");
            int ticketCount = tickets.getItemCount();
            int personCount = persons.getItemCount();

            // Removing the one ticket must also delete its two passengers, so the person count
            // drops by two.
            tickets.removeItem(train.TrainBookings.Single());

            Assert.Equal(ticketCount - 1, tickets.getItemCount());
            Assert.Equal(personCount - 2, persons.getItemCount());
        }

        [Fact]
        public void Missing_id_gets_null()
        {
            // A missing id gives null rather than an exception, and long.MaxValue is taken to be
            // an id no saved train has.
            Assert.Null(trains.getItemById(long.MaxValue));
        }
    }
}
