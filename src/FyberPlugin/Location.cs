/*
 * Holds a longitude and latitude pair as two double properties.
 */
namespace FyberPlugin
{
    public class Location
    {
        public double Long { get; set; }
        public double Lat { get; set; }
    }
}
