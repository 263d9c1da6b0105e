using System;
using System.Collections.Generic;
using System.IO;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.DataManager.Processor;
using QuariTo.Logging;
using QuariTo.Registry;
using Signatures.Tests.Data;
using Xunit;

namespace Signatures.Tests.Processor
{
    public class RequestProcessorTests : IDisposable
    {
        private readonly SignaturesDatabase _db = new SignaturesDatabase();

        public void Dispose() { _db.Dispose(); }

        private static RequestProcessor Processor()
        {
            // The processor reads the Signatures settings from the installation folder, as in the
            // DataManager.
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
            RequestProcessor processor = new RequestProcessor();
            processor.Initalize(new Log("RequestProcessorTests", Path.Combine(Path.GetTempPath(), "RequestProcessorTests.xml"), "1MB", LogFormatEnum.Xml));
            return processor;
        }

        [Fact]
        public void DBCommandIsAnsweredFromTheDatabase()
        {
            using (TableSystemParameter table = new TableSystemParameter(_db.Installation, _db.Dsm))
                table.AddSystemParameter(new User("setup"), "SYS_EMAIL_PORT", "25");
            RequestProcessor processor = Processor();

            byte[] answer = processor.Process(_db.Dsm, new RequestObject("DBCommand", new DBCommand(DBCommandTypeEnum.Fill, "SystemParameters")).Serialize());
            ReturnObject result = ReturnObject.Deserialize(answer, RequestFormattingTypeEnum.Binary);
            Assert.Equal(ReturnResultEnum.Success, result.Result);
            Dictionary<string, object> row = Assert.Single((List<Dictionary<string, object>>)result.Object);
            Assert.Equal("25", row["Value"]);

            Assert.Null(processor.Process(_db.Dsm, new RequestObject("Unknown", null).Serialize()));
            answer = processor.Process(_db.Dsm, new RequestObject("DBCommand", "not a command").Serialize());
            Assert.Equal(ReturnResultEnum.ApplicationError, ReturnObject.Deserialize(answer, RequestFormattingTypeEnum.Binary).Result);
        }
    }
}
