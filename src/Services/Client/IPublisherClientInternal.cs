/*
 * Models go out one at a time through SendAsync, and instances are removed by their id.
 * CommitTransactionAsync takes a TransactionProgress callback and gives a TransactionStatus.
 * ServerInfo is the HealthCheckResponse that Asset.CanSendTypeToServer checks a model's type index
 * against.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Unity.Reflect.Internal;
using Unity.Reflect.Model;

namespace Unity.Reflect.Services.Client
{
    /// <summary>
    /// One begun session on a sync service, over gRPC or HTTP.
    /// </summary>
    internal interface IPublisherClientInternal : IDisposable
    {
        HealthCheckResponse ServerInfo { get; }
        Task SendAsync(IData model, CancellationToken cancellationToken);
        Task RemoveObjectInstance(IdData instanceId, CancellationToken cancellationToken);
        Task<TransactionStatus> CommitTransactionAsync(Action<TransactionProgress> onProgress, CancellationToken cancellationToken);
        Task EndSessionAsync(CancellationToken cancellationToken = default);
    }
}
