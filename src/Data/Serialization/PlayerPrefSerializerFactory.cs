/*
 * Supplies PlayerPrefSerializer instances, passing the name and version straight through to form
 * the storage key.
 */
namespace Arithmagic.Data.Serialization
{
	public class PlayerPrefSerializerFactory : ISerializerFactory
	{
		public PlayerPrefSerializerFactory() {}

        public ISerializer Create(string name, int version)
        {
            return new PlayerPrefSerializer(name, version);
        }
    }
}
