using System;
using DotNetApiInterface;
using DotNetApiInterface.Enums;
using Xunit;

namespace Zenlavo.Tests
{
    public class ApiInterfaceTests
    {
        class CoreError : AGarrimexError
        {
            public CoreError(GarrimexErrorCode code) : base(code) { }
        }

        [Fact]
        public void GarrimexErrorIsAnErrorUnlessItsCodeIsNoError()
        {
            Assert.False(new CoreError(GarrimexErrorCode.NoError).IsError);

            Action fail = () => throw new CoreError(GarrimexErrorCode.UnknownError);
            IGarrimexError caught = Assert.ThrowsAny<IGarrimexError>(fail);
            Assert.True(caught.IsError);
            Assert.Equal(GarrimexErrorCode.UnknownError, caught.ErrorCode);
        }
    }
}
