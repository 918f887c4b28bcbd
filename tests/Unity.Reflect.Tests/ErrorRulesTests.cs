using System.Net;
using Unity.Reflect.Source.Utils.Errors;
using Xunit;

namespace Unity.Reflect.Tests
{
    public class ErrorRulesTests
    {
        [Fact]
        public void ExceptionFactoryMapsCodeFirstThenHttpStatus()
        {
            Assert.IsType<MaxSeatReachedException>(ReflectExceptionFactory.Build(
                new ReflectError { ErrorCode = ReflectError.Code.LicensingMaximumSeatReached, HttpStatusCode = HttpStatusCode.NotFound }));

            var error = new ReflectError { HttpStatusCode = HttpStatusCode.NotFound };
            var notFound = ReflectExceptionFactory.Build(error);
            Assert.IsType<NotFoundException>(notFound);
            Assert.Equal(ReflectError.Code.GenericNotFound, notFound.ErrorCode);

            var conflict = ReflectExceptionFactory.Build(new ReflectError { ErrorCode = ReflectError.Code.GenericConflict, HttpStatusCode = HttpStatusCode.Conflict });
            Assert.Equal(typeof(ReflectException), conflict.GetType());
            Assert.Equal(ReflectError.Code.GenericConflict, conflict.ErrorCode);
        }
    }
}
