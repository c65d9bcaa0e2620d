/*
 * Person describes a passenger by name and age, and CompositeKey pairs a train id with a user id
 * so that keys built separately from the same ids compare equal and share a hash.
 */
namespace RailwayReservationSystem.Domain
{
    public class Person
    {
        public Person()
        {
            
        }

        public virtual long PersonId { get; set; }
        public virtual CompositeKey CompositeId { get; set; }
        public virtual string Name { get; set; }
        public virtual int Age { get; set; }
    }
    
    [System.Serializable()]
    public class CompositeKey
    {
        public CompositeKey()
        {
            
        }

        /// <summary>
        /// Arguments come user first, then train, which is the reverse of the field order.
        /// </summary>
        public CompositeKey(long u_key, long t_key)
        {
            this.trainKey = t_key;
            this.userKey = u_key;
        }
        
        public long trainKey;
        public long userKey;
        
        public override bool Equals(object o)
        {
            bool result = false;

            if ( o == null || o.GetType() != typeof(CompositeKey) )
                result = false;

            else
            {
                CompositeKey c = (CompositeKey) o;
                if ( this.trainKey == c.trainKey && this.userKey == c.userKey)
                    result = true;
            }
            return result;        
        }

        public override int GetHashCode()
        {
            // Equal keys give equal sums; small swapped ids such as (1,2) and (2,1) both hash to 3
            // but stay unequal.
            return trainKey.GetHashCode() + userKey.GetHashCode();
        }
    }
}
