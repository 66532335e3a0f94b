namespace Quadaria.Utilities
{
    using System;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Generates deterministic guids from a seed.
    /// </summary>
    [Serializable]
    public class GuidGenerator : ISerializable
    {
        /// <summary>
        /// Random object to generate Guid.
        /// </summary>
        private Random _random;

        /// <summary>
        /// Seed used internally by Random.
        /// </summary>
        private readonly int _seed;

        /// <summary>
        /// Only this integer is kept. Two generators with equal seeds produce the same guid
        /// sequence.
        /// </summary>
        public int seed => _seed;

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidGenerator"/> class.
        /// </summary>
        /// <param name="seedGuid">The seed guid.</param>
        public GuidGenerator(Guid seedGuid)
        {
            // Convert guid into an integer.
            var intSeed = BitConverter.ToInt32(seedGuid.ToByteArray(), 0);
            // Only the first 4 bytes of the guid become the seed, so guids that differ only in
            // their later bytes give identical sequences.
            _random = new Random(intSeed);
            _seed = intSeed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidGenerator"/> class.
        /// </summary>
        public GuidGenerator()
        {
            // Convert guid into an integer.
            var intSeed = BitConverter.ToInt32(Guid.NewGuid().ToByteArray(), 0);
            // The seed comes from a fresh random guid, so it is not reproducible unless the seed
            // property is stored.
            _random = new Random(intSeed);
            _seed = intSeed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GuidGenerator"/> class.
        /// </summary>
        /// <param name="seed">A seed as integer</param>
        public GuidGenerator(int seed)
        {
            _seed = seed;
            _random = new Random(_seed);
        }
    
        /// <summary>
        /// Deserializes the object
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/></param>
        /// <param name="context">The <see cref="StreamingContext"/></param>
        protected GuidGenerator(SerializationInfo info, StreamingContext context)
        {
            // Only the seed is serialized. A deserialized generator starts over from the beginning
            // of the sequence, not from where the original stopped.
            _seed = (int)info.GetValue("seed", typeof(int));
            _random = new Random(_seed);
        }

        /// <summary>
        /// Returns the next guid.
        /// </summary>
        /// <returns>A guid built from 16 pseudo-random bytes.</returns>
        public Guid NewGuid()
        {
            // The bytes are raw random values. The version and variant bits are not set, so the
            // result is not a standard random guid.
            var guid = new byte[16];
            _random.NextBytes(guid);
            return new Guid(guid);
        }

        /// <summary>
        /// Resets the random seed of the generator.
        /// This can be used to restart the generation of guids.
        /// </summary>
        public void reset()
        {
            // After this call NewGuid repeats the same sequence it produced right after
            // construction.
            _random = new Random(_seed);
        }

        /// <summary>
        /// Implements the ISerializable interface which returns the data needed to serialize the instance.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/></param>
        /// <param name="context">The <see cref="StreamingContext"/></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The name "seed" must match the one read in the deserializing constructor.
            info.AddValue("seed", _seed);
        }
    };
}
