/*
 * Exception for rejected Voronoi input data; each constructor hands its message, inner exception
 * or serialization data straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Voronoi.Domain
{
    [Serializable]
    public class VoronoiInputDataException : Exception
    {
        public VoronoiInputDataException(string message) : base(message)
        {
        }

        public VoronoiInputDataException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Lets the exception be rebuilt from serialized data.
        /// </summary>
        protected VoronoiInputDataException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
