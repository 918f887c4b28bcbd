/*
 * Splits a serialized protobuf message into MessageChunk pieces and rebuilds it on the receiving
 * side. GetMessageChunks serializes the message once, rejects it if it is too large, and yields
 * chunks that each carry the total length. MessageUnchunker takes the total length from its first
 * chunk as the expected size and appends each chunk's bytes in arrival order. It parses the
 * message only when Message is read after every byte has arrived, then caches the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Unity.Reflect.Internal;
using Unity.Reflect.Services;

namespace Unity.Reflect.Utils
{
    public class ChunkedMessageTooLargeException : System.Exception
    {
        /// <summary>
        /// Only this constructor stores the two lengths in Exception.Data. MessageLength and
        /// MaximumLength read them back from there.
        /// </summary>
        internal ChunkedMessageTooLargeException(int messageLength, int maximumLength)
        {
            Data.Add("MessageLength", messageLength);
            Data.Add("MaximumLength", maximumLength);
        }

        public int MessageLength => (int)Data["MessageLength"];
        public int MaximumLength => (int)Data["MaximumLength"];

        internal ChunkedMessageTooLargeException()
        {}

        internal ChunkedMessageTooLargeException(string message) : base(message)
        {}

        internal ChunkedMessageTooLargeException(string message, System.Exception innerException) : base(message, innerException)
        {
        }
    }
    
    internal static class MessageChunking
    {
        /// <summary>
        /// Converts a message into a <see cref="IEnumerable"/> of its <see cref="MessageChunk"/>s.
        /// </summary>
        /// <returns>a sequence of messages chunks subdividing the original.</returns>
        /// <exception cref="ChunkedMessageTooLargeException"></exception>
        internal static IEnumerable<MessageChunk> GetMessageChunks(
            this IMessage message,
            int maxChunkLength,
            int maxChunkedMessageLength)
        {
            // The method is an iterator, so this serialization and the size check below run only
            // when enumeration starts, not when the method is called.
            var messageBytes = message.ToByteArray();
            if (messageBytes.Length > maxChunkedMessageLength)
                throw new ChunkedMessageTooLargeException(messageBytes.Length, maxChunkedMessageLength);

            var nextChunkOffset = 0;
            // The offset reaches exactly the message length, because each chunk is capped by the
            // bytes left. A message that serializes to zero bytes yields no chunks.
            while (nextChunkOffset != messageBytes.Length)
            {
                // For example, 10 bytes with maxChunkLength 4 give chunks of 4, 4 and 2 bytes.
                // Each chunk reports TotalMessageLength 10.
                var chunkLength = Math.Min(messageBytes.Length - nextChunkOffset, maxChunkLength);
                var nextChunk = new MessageChunk 
                { 
                    TotalMessageLength = messageBytes.Length, 
                    ChunkData = ByteString.CopyFrom(messageBytes, nextChunkOffset, chunkLength)
                };
                nextChunkOffset += chunkLength;
                yield return nextChunk;
            }
        }
    }

    public class IncompleteMessageException : System.Exception
    {
        public IncompleteMessageException(string message) : base(message)
        {
            
        }

        public IncompleteMessageException()
        { }

        public IncompleteMessageException(string message, System.Exception innerException) : base(message, innerException)
        { }
    }

    internal class MessageUnchunker<T> where T : class, IMessage, new()
    {
        private const int k_MaxTotalMessageLengthDefault = Int32.MaxValue;

        private readonly int m_MaxTotalMessageLength;
        private List<byte> m_MessageBytes;
        private int m_ExpectedMessageLength;
        private T m_Message;

        public MessageUnchunker(int maxTotalMessageLength = k_MaxTotalMessageLengthDefault)
        {
            m_MaxTotalMessageLength = maxTotalMessageLength;
        }

        /// <summary>
        /// Gets the complete message once all <see cref="MessageChunk"/>s have been added via <see cref="AddChunk"/>.
        /// </summary>
        public T Message
        {
            get
            {
                if (m_Message == null)
                {
                    // Counts zero received bytes when no chunk has been added yet.
                    var bytesReceived = m_MessageBytes?.Count ?? 0;
                    // An expected length of 0 means no first chunk was accepted. In that case, and
                    // whenever the byte count differs from the expected length, reading Message
                    // throws.
                    if (m_ExpectedMessageLength == 0 || m_ExpectedMessageLength != bytesReceived)  // calling Message before message is complete is an error
                        throw new IncompleteMessageException($"Message reception not completed; expected:{m_ExpectedMessageLength} received:{bytesReceived}");
                    
                    m_Message = new T();
                    m_Message.MergeFrom(m_MessageBytes.ToArray());
                }
                return m_Message;
            }
        }
        
        /// <summary>
        /// Adds a <see cref="MessageChunk"/> to incrementally recompose a message. 
        /// </summary>
        /// <param name="chunk"></param>
        public void AddChunk(MessageChunk chunk)
        {
            // The first chunk has a total length of the chunked message in bytes, which can be subsequently validated
            if (m_MessageBytes == null)
            {
                // The first chunk sets the expected size, so it must carry a positive length
                // within the configured maximum.
                if (chunk.TotalMessageLength <= 0)
                    throw new Exception($"Invalid TotalMessageLength ({chunk.TotalMessageLength}) in first chunk");

                if (chunk.TotalMessageLength > m_MaxTotalMessageLength)
                    throw new Exception($"TotalMessageLength ({chunk.TotalMessageLength}) is larger than the allowed maximum ({m_MaxTotalMessageLength})");

                m_ExpectedMessageLength = chunk.TotalMessageLength;
                m_MessageBytes = new List<byte>(m_ExpectedMessageLength);
            }
            
            // Later chunks may leave TotalMessageLength at 0, which the code treats as unstated.
            // Otherwise they must repeat the first chunk's value.
            if (chunk.TotalMessageLength != 0 && m_ExpectedMessageLength != chunk.TotalMessageLength)
                throw new Exception($"TotalMessageLength cannot change while streaming message");

            // For example, with 10 bytes expected and 8 already held, a 4-byte chunk gives 12 and
            // throws before anything is appended.
            if (m_MessageBytes.Count + chunk.ChunkData.Length > m_ExpectedMessageLength)
                throw new Exception("Received more bytes than the expected TotalMessageLength");

            // Bytes are appended in the order chunks arrive, so the chunks must be added in their
            // original sequence.
            m_MessageBytes.AddRange(chunk.ChunkData);
        }
    }
}
