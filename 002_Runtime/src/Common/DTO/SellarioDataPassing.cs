using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BraraVio.Unity.Runtime.Common.Logging;

namespace BraraVio.Unity.Runtime.Common.DTO
{
    public interface IDto
    {
        string TransferId { get; }
    }

    /// <summary>
    /// Process-wide store of DTOs keyed by string id, with every access under one lock. Init must
    /// run first, because _locker and _objects start null.
    /// </summary>
    public static class DataTransferBus
    {
        static object _locker;
        static Dictionary<string, IDto> _objects;

        /// <summary>
        /// Calling Init again replaces the dictionary and drops everything pushed before.
        /// </summary>
        public static void Init()
        {
            _locker = new object();
            _objects = new Dictionary<string, IDto>();
        }

        public static void Dispose()
        {
            Clear();
        }

        /// Removes all objects from the Data Transfer Bus.
        public static void Clear()
        {
            lock (_locker)
            {
                _objects.Clear();
            }
        }

        /// Pushes the given object to the Data Transfer Bus.
        /// The object can be identified by its `id` attribute.
        /// <param name="dto">The IDto object that will be pushed to the Data Transfer Bus.</param>
        /// <exception cref="Exception">Thrown when the object already exists in the bus.</exception>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void Push(IDto dto)
        {
            // Keys on the object's own TransferId. Use the overload that takes an id to store the
            // object under another key.
            Push(dto, dto.TransferId);
        }

        /// Pushes the given object to the Data Transfer Bus.
        /// The object can be identified by using the provided `id` attribute
        /// in the Pop or Peek methods.
        /// <param name="dto">The IDto object that will be pushed to the Data Transfer Bus.</param>
        /// <param name="id">The attribute that uniquely identifies the object within the bus.</param>
        /// <exception cref="Exception">Thrown when the object already exists in the bus.</exception>
        public static void Push(IDto dto, string id)
        {
            lock (_locker)
            {
                // A duplicate id throws instead of overwriting, so a key must be popped before it
                // is pushed again.
                if (_objects.ContainsKey(id))
                    throw new Exception($"Trying to overwrite DTO {id}.");

                // A null id makes Dictionary.Add throw ArgumentNullException.
                _objects.Add(id, dto);
            }
        }

        /// Check if a given object is available in the Data Transfer Bus.
        /// <param name="id">The attribute that uniquely identifies the object within the bus.</param>
        /// <returns>True if the object is in the Data Transfer Bus, false otherwise.</returns>
        public static bool Contains(string id)
        {
            lock (_locker)
            {
                return _objects.ContainsKey(id);
            }
        }

        /// Peeks at the requested object in the Data Transfer Bus.
        /// The object is left unchanged in the bus.
        /// <param name="id">The attribute that uniquely identifies the object within the bus.</param>
        /// <typeparam name="T">The type of the object</typeparam>
        /// <returns>An IDto object containing the requested type</returns>
        /// <exception cref="Exception">Thrown when the object cannot be found on the Data Transfer Bus.</exception>
        public static T Peek<T>(string id) where T : IDto
        {
            lock (_locker)
            {
                if (!_objects.ContainsKey(id))
                    throw new Exception($"The DTO {id} does not exist in the Data Transfer Bus.");

                // The cast throws InvalidCastException when the stored object is not a T.
                return (T) _objects[id];
            }
        }

        /// Pops an object from the Data Transfer Bus.
        /// The object is deleted from the Data Transfer Bus.
        /// <param name="dto">The dto providing a TransferId for the object</param>
        /// <typeparam name="T">The type of the object</typeparam>
        /// <returns>An IDto object containing the requested type</returns>
        /// <exception cref="Exception">Thrown when the object cannot be found on the Data Transfer Bus.</exception>
        public static T Pop<T>(T dto) where T : IDto
        {
            lock (_locker)
            {
                // The nested Pop takes the same lock again. C# locks are reentrant, so this does
                // not deadlock.
                return Pop<T>(dto.TransferId);
            }
        }

        /// Pops an object from the Data Transfer Bus.
        /// The object is deleted from the Data Transfer Bus.
        /// <param name="id">The attribute that uniquely identifies the object within the bus.</param>
        /// <typeparam name="T">The type of the object</typeparam>
        /// <returns>An IDto object containing the requested type</returns>
        /// <exception cref="Exception">Thrown when the object cannot be found on the Data Transfer Bus.</exception>
        public static T Pop<T>(string id) where T : IDto
        {
            lock (_locker)
            {
                if (!_objects.ContainsKey(id))
                    throw new Exception($"The DTO {id} does not exist in the Data Transfer Bus.");
            
                // The cast comes before Remove, so a wrong T throws and leaves the object in the
                // bus.
                T value = (T) _objects[id];
                _objects.Remove(id);
                return value;
            }
        }
    }
}
