/*
 * User holds a login and the set of tickets it booked, which starts empty and is filled by
 * Ticket's constructor.
 */
namespace RailwayReservationSystem.Domain
{
    public class User
    {
        public User()
        {
            this.UserBookings = new System.Collections.Generic.HashSet<Ticket>();
        }

        virtual public long UserId { get; set; }
        virtual public string UserLogin { get; set; }
        virtual public System.Collections.Generic.ISet<Ticket> UserBookings { get; set; }
    }
}
