/*
 * Builds a small in-memory setup of two trains, three users and three passenger lists, has one
 * TicketCounter issue three tickets, then prints bookings to the console. It prints them from both
 * sides, once per user and once per train. The two print methods only read the UserBookings,
 * TrainBookings and Passengers collections. What they show depends on what IssueTicket records
 * there, so Main calls them only after all tickets are issued.
 */
using System;
using System.Collections.Generic;
using RailwayReservationSystem.Domain;
using Iesi.Collections;
using Iesi.Collections.Generic;

namespace RailwayReservationClient
{
    class Client
    {
        /// <summary>
        /// Walks each ticket in the user's UserBookings and then each passenger on that ticket. The
        /// passenger header lines sit inside the inner loop, so they repeat once per passenger, not
        /// once per ticket.
        /// </summary>
        private static void PrintTicketDetailsForUser(User u)
        {
            Console.WriteLine();
            Console.WriteLine("==============TICKET===============");
            foreach (Ticket t in u.UserBookings)
            {
                Console.WriteLine(" Train Name - " + t.ReservedForTrain.TrainName + " Reserved By - " + t.ReservedByUser.UserLogin);
                Console.WriteLine("===========PASSENGERS=================");
                foreach (Person p in t.Passengers)
                {
                    Console.WriteLine("Ticket Passengers Details");
                    Console.WriteLine("-------------------------");
                    Console.WriteLine("Passenger Name - " + p.Name + " Passenger Age - " + p.Age);
                }
            }
            Console.WriteLine("===================================");
        }

        /// <summary>
        /// Does the same nested walk as PrintTicketDetailsForUser, but starts from the train's
        /// TrainBookings. It prints the train's name and number once, then every ticket for it, and
        /// unlike the user printout it writes no closing rule line.
        /// </summary>
        private static void PrintDetailsForTrain(Train train)
        {
            Console.WriteLine();
            Console.WriteLine("=============TRAIN=================");
            Console.WriteLine("");
            Console.WriteLine("Train Name - " + train.TrainName + " Train Number - " + train.TrainNo);
            Console.WriteLine("");
            foreach (Ticket t in train.TrainBookings)
            {

                Console.WriteLine(" Train Name - " + t.ReservedForTrain.TrainName + " Reserved By - " + t.ReservedByUser.UserLogin);
                Console.WriteLine("===========PASSENGERS=================");
                foreach (Person p in t.Passengers)
                {
                    Console.WriteLine("Ticket Passengers Details");
                    Console.WriteLine("-------------------------");
                    Console.WriteLine("Passenger Name - " + p.Name + " Passenger Age - " + p.Age);
                }
            }
        }
        static void Main(string[] args)
        {
            Train t1 = new Train { TrainName = "Luxury Express", TrainNo = 101 };
            Train t2 = new Train { TrainName = "PalaceOnWheels Express", TrainNo = 123 };
            User amrit = new User { UserLogin = "amrit" };
            User alice = new User { UserLogin = "alice" };
            User alan = new User { UserLogin = "alan" };

            // A single counter issues all three tickets below.
            TicketCounter tc = new TicketCounter();
            List<Person> p1 = new List<Person>() { 
                                                   new Person{Name = "Colin" , Age = 60} ,
                                                   new Person { Name = "Johan" , Age = 60}
                                                 };
            List<Person> p2 = new List<Person>() { 
                                                   new Person{Name = "Alice" , Age = 60} ,
                                                   new Person { Name = "Aladdin" , Age = 90}
                                                 };
            List<Person> p3 = new List<Person>() { 
                                                   new Person{Name = "Ludwig" , Age = 70} ,
                                                   new Person { Name = "Sebastian" , Age = 50}
                                                 };
            // Two tickets target t1 and one targets t2, each with its own list of two passengers.
            tc.IssueTicket(amrit, t1, p1);
            tc.IssueTicket(alice, t1, p2);
            tc.IssueTicket(alan, t2, p3);
            Console.WriteLine("==============================================");

            // Only two of the three users are printed directly here.
            PrintTicketDetailsForUser(amrit);
            PrintTicketDetailsForUser(alice);

            PrintDetailsForTrain(t1);
            PrintDetailsForTrain(t2);
        }
    }
}
