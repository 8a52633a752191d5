/*
 * Minimal zone record with only a name and an integer ID.
 */
namespace BackgroundMusicSystem.Database.Model
{
	public class SimpleZone
	{
		public string Name { get; set; }
		public int ID { get; set; }
	}
}
