using System.Net;
using System.Net.Sockets;
using nsMyWebService;
using Xunit;

namespace Quabedor.Tests
{
	public class DataCountTests
	{
		[Fact]
		public void GetVisitNumCountsEachCallSyncAndAsync()
		{
			// Port 0 lets the system pick a free port, which is released again for the service to
			// bind.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			VisitCountService.VisitCountService service = new VisitCountService.VisitCountService(port);
			service.Start();
			try
			{
				DataCount client = new DataCount();
				client.Url = "http://127.0.0.1:" + port + "/";
				Assert.Equal(1, client.GetVisitNum());
				Assert.Equal(2, client.GetVisitNum());
				Assert.Equal(3, client.EndGetVisitNum(client.BeginGetVisitNum(null, null)));
			}
			finally
			{
				service.Stop();
			}
		}
	}
}
