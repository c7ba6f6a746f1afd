namespace Drabetia.Dictation.Core.Services.Virtualization
{
  /// <summary>
  /// Serializes and deserializes <typeparamref name="T"/> between HDX parties.
  /// </summary>
  /// <typeparam name="T">The type to serialize.</typeparam>
  public class VirtualChannelSerializer<T>
  {
    /// <summary>
    /// The serializer.
    /// </summary>
    private readonly VirtualChannelSerializer serializer;

    /// <summary>
    /// Initializes a new instance of the <see cref="VirtualChannelSerializer&lt;T&gt;"/> class.
    /// </summary>
    public VirtualChannelSerializer()
    {
      // Wraps the non-generic serializer. Both ends must use compatible serializers for bytes to
      // round-trip.
      serializer = new VirtualChannelSerializer();
    }

    /// <summary>
    /// Deserializes the specified data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <returns>The value material.</returns>
    public T Deserialize(byte[] data)
    {
      // Throws InvalidCastException when the payload holds a type other than T. A null result
      // casts to null for reference types but throws NullReferenceException when T is a value
      // type.
      return (T)serializer.Deserialize(data);
    }

    /// <summary>
    /// Serializes the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns>A byte[] that represents the serialized value.</returns>
    public byte[] Serialize(T value)
    {
      return serializer.Serialize(value);
    }
  }
}
