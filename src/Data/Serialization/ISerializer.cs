/*
 * Serializes an object and deserializes a value of a type the caller chooses.
 */
namespace Arithmagic.Data.Serialization
{
    public interface ISerializer
    {
        void Serialize(object obj);
        T Deserialize<T>();
    }
}
