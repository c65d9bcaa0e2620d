/*
 * Train holds a number, a name and the set of tickets booked on it; Ticket's constructor adds to
 * that set.
 */
namespace RailwayReservationSystem.Domain
{
    public class Train
    {
        public Train()
        {
            this.TrainBookings = new System.Collections.Generic.HashSet<Ticket>();
        }

        virtual public long TrainId { get; set; }
        virtual public int TrainNo { get; set; }
        virtual public string TrainName { get; set; }
        virtual public System.Collections.Generic.ISet<Ticket> TrainBookings { get; set; }
    }
}
