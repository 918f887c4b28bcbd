using System;
using System.Runtime.CompilerServices;
using Unity.Reflect.Data;

namespace Unity.Reflect
{
    /// <summary>
    /// This exception is thrown if a client attempts to attach a <see cref="IPublisherClient"/> to a Reflect project when one is attached already
    /// </summary>
    public class PublisherClientAlreadyAttachedException : Exception
    {
        internal PublisherClientAlreadyAttachedException(string message) : base(message) { }

        internal PublisherClientAlreadyAttachedException(string message, Exception innerException) : base(message, innerException) { }

        internal PublisherClientAlreadyAttachedException() { }
    }

    /// <summary>
    /// This exception is thrown when the publisher client attempts to interact with a locked <see cref="IPublicationTransaction"/>.
    /// </summary>
    public class TransactionClosedException : Exception
    {
        internal TransactionClosedException(string message) : base(message) { }

        internal TransactionClosedException(string message, Exception innerException) : base(message, innerException) { }

        internal TransactionClosedException() { }
    }

    /// <summary>
    /// This exception is thrown when the publisher client attempts login where the credentials don't exceed the local service
    /// </summary>
    [Obsolete("This exception is not used anymore in the API.")]
    public class AccessTokenException : Exception
    {
        internal AccessTokenException(string message) : base(message) { }

        internal AccessTokenException(string message, Exception innerException) : base(message, innerException) { }

        internal AccessTokenException() { }
    }

    /// <summary>
    /// This exception is thrown in the publisher client when it attempts to use a <see cref="IPublicationTransaction"/> while one is in a pending state.
    /// </summary>
    public class TransactionPendingException : Exception
    {
        internal TransactionPendingException(string message) : base(message) { }

        internal TransactionPendingException(string message, Exception innerException) : base(message, innerException) { }

        internal TransactionPendingException() { }
    }

    /// <summary>
    /// This exception is thrown by the publisher client when it attempts to commit a transaction in progress, but isn't able to successfully commit.
    /// </summary>
    public class TransactionCorruptedException : Exception
    {
        internal TransactionCorruptedException(string message) : base(message) { }

        internal TransactionCorruptedException(string message, Exception innerException) : base(message, innerException) { }

        internal TransactionCorruptedException() { }
    }

    /// <summary>
    /// This exception is thrown if a client attempts to create or detach from a closed <see cref="IPublisherClient"/> 
    /// </summary>
    public class PublisherClientClosedException : Exception
    {
        internal PublisherClientClosedException(string message) : base(message) { }

        internal PublisherClientClosedException(string message, Exception innerException) : base(message, innerException) { }

        internal PublisherClientClosedException() { }
    }

    /// <summary>
    /// This exception is thrown if trying to commit with unreachable distant server
    /// </summary>
    public class CommitFailedException : Exception
    {
        internal CommitFailedException(string message, Exception innerException) : base(message, innerException) { }

        internal CommitFailedException(string message) : base(message) { }

        internal CommitFailedException() { }
    }

    /// <summary>
    /// This exception is thrown of the model passed is to big
    /// </summary>
    public class ModelTooLargeException : Exception
    {
        /// <summary>
        /// The values are stored in Exception.Data so that they travel with the exception. The
        /// properties below read them back by the same key names.
        /// </summary>
        internal ModelTooLargeException(string modelName, PersistentKey modelKey, int modelSize, int maximumSize)
        {
            Data.Add(nameof(ModelName), modelName);
            Data.Add(nameof(ModelKey), modelKey);
            // Sizes are in bytes, and the model size is expected to exceed the maximum.
            Data.Add(nameof(ModelSize), modelSize);
            Data.Add(nameof(MaximumSize), maximumSize);
        }

        /// <summary>
        /// The name of the model which size is too big
        /// </summary>
        public string ModelName => (string)Data[nameof(ModelName)];

        /// <summary>
        /// The key of the model which size is too big
        /// </summary>
        public PersistentKey ModelKey => (PersistentKey)Data[nameof(ModelKey)];

        /// <summary>
        /// The size of the model in bytes
        /// </summary>
        public int ModelSize => (int)Data[nameof(ModelSize)];

        /// <summary>
        /// The maximum size permitted in bytes
        /// </summary>
        public int MaximumSize => (int)Data[nameof(MaximumSize)];

        /// <summary>
        /// Instances made through this or the message-only constructors leave Data empty. Reading
        /// ModelName or ModelKey then returns null, and reading ModelSize or MaximumSize throws
        /// NullReferenceException from unboxing null.
        /// </summary>
        internal ModelTooLargeException() { }

        internal ModelTooLargeException(string message) : base(message) { }

        internal ModelTooLargeException(string message, Exception innerException) : base(message, innerException) { }
    }
}
