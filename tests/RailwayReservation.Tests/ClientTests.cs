/*
 * Runs the client program's entry point with the console redirected to a string, then checks the
 * printed report. The report has to list each ticket with its train, reserving user and
 * passengers, and each train's bookings under that train's heading.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

// NHibernateHelper is an unsynchronised singleton that recreates the tables, so the database
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RailwayReservation.Tests
{
    public class ClientTests
    {
        [Fact]
        public void Main_prints_tickets_by_user_and_by_train()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Everything Main writes from here on is collected in output instead of reaching the
            // real console.
            Console.SetOut(output);
            try
            {
                // Main is static, so the target is null, and the empty args array is wrapped in an
                // object array so it becomes Main's single parameter.
                Assembly.Load("RailwayReservationClient").EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                // Restoring in finally keeps later tests from writing into this buffer, even when
                // Main throws.
                Console.SetOut(console);
            }
            string text = output.ToString();

            Assert.Contains(" Train Name - Luxury Express Reserved By - amrit", text);
            Assert.Contains("Passenger Name - Johan Passenger Age - 60", text);
            Assert.Contains(" Train Name - Luxury Express Reserved By - alice", text);
            Assert.Contains("Passenger Name - Aladdin Passenger Age - 90", text);
            int train101 = text.IndexOf("Train Name - Luxury Express Train Number - 101");
            int train123 = text.IndexOf("Train Name - PalaceOnWheels Express Train Number - 123");
            // Requiring 101's heading before 123's keeps the Substring length below positive. For
            // example, headings at 40 and 300 give a 260-character slice.
            Assert.True(train101 > 0 && train123 > train101);
            // The slice holds only train 101's listing, so its bookings can't be matched against
            // another train's.
            string t1Listing = text.Substring(train101, train123 - train101);
            Assert.Contains("Reserved By - amrit", t1Listing);
            Assert.Contains("Reserved By - alice", t1Listing);
            // Searching from 123's heading onward ties alan's booking to that train.
            Assert.Contains(" Train Name - PalaceOnWheels Express Reserved By - alan", text.Substring(train123));
            Assert.Contains("Passenger Name - Sebastian Passenger Age - 50", text.Substring(train123));
        }
    }
}
