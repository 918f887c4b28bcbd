using System;
using System.Collections.Generic;
using System.Linq;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// Delays to wait before each retry of a failed call; the calls stop being retried when the
    /// delays run out.
    /// </summary>
    static class RetryPolicy
    {
        public class RetryDelayBuilder
        {
            readonly Func<IEnumerable<TimeSpan>> m_Build;

            internal RetryDelayBuilder(Func<IEnumerable<TimeSpan>> build)
            {
                m_Build = build;
            }

            /// <summary>
            /// A new sequence of delays, for the retries of one call.
            /// </summary>
            internal IEnumerable<TimeSpan> Build() => m_Build();
        }

        /// <summary>
        /// No retry.
        /// </summary>
        public static RetryDelayBuilder None { get; } = new RetryDelayBuilder(Enumerable.Empty<TimeSpan>);

        /// <summary>
        /// Delays start at initialDelay and double each time, with a random jitter of up to
        /// maxJitter added; no delay exceeds maxDelay. The delays stop before their sum would exceed
        /// maxTotalDelay, so TimeSpan.MaxValue retries without an overall limit.
        /// </summary>
        public static RetryDelayBuilder ExponentialBackoffWithJitter(TimeSpan initialDelay, TimeSpan maxTotalDelay, TimeSpan maxDelay, TimeSpan maxJitter)
        {
            return new RetryDelayBuilder(() => ExponentialBackoffWithJitterDelays(initialDelay, maxTotalDelay, maxDelay, maxJitter));
        }

        static IEnumerable<TimeSpan> ExponentialBackoffWithJitterDelays(TimeSpan initialDelay, TimeSpan maxTotalDelay, TimeSpan maxDelay, TimeSpan maxJitter)
        {
            var random = new Random(Guid.NewGuid().GetHashCode());
            var baseDelay = Math.Min(initialDelay.Ticks, maxDelay.Ticks);
            var total = 0L;
            while (true)
            {
                var jitter = (long)(random.NextDouble() * maxJitter.Ticks);
                // Tick sums are compared by subtraction so that MaxValue limits cannot overflow.
                var delay = jitter > maxDelay.Ticks - baseDelay ? maxDelay.Ticks : baseDelay + jitter;
                if (delay > maxTotalDelay.Ticks - total)
                    yield break;

                total += delay;
                yield return TimeSpan.FromTicks(delay);
                baseDelay = baseDelay > maxDelay.Ticks / 2 ? maxDelay.Ticks : baseDelay * 2;
            }
        }
    }
}
