/*
 * Opens a WCF ServiceHost that serves IEvnelorContract over a streamed named-pipe binding, with
 * buffer and reader quotas at int.MaxValue so large messages are not rejected. It then stores a
 * service made by ServiceFactory in SharedState.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml;
using EVNELOR.Contract;

public static partial class ServiceHostBootstrap
{
	/// <summary>
	/// The Task is returned unstarted, so RunStartup runs only once the caller calls Start.
	/// </summary>
	public static Task StartTask()
	{
		return new Task(RunStartup);
	}

	private static void OpenServiceHost()
	{
		SharedState.serviceHost = new ServiceHost(new EvnelorService2(), new Uri(StringTable.Get(-2018596310)));
		NetNamedPipeBinding netNamedPipeBinding = new NetNamedPipeBinding
		{
			MaxBufferPoolSize = int.MaxValue,
			MaxBufferSize = int.MaxValue,
			MaxReceivedMessageSize = int.MaxValue
		};
		netNamedPipeBinding.ReaderQuotas = new XmlDictionaryReaderQuotas
		{
			MaxStringContentLength = int.MaxValue,
			MaxBytesPerRead = int.MaxValue,
			MaxArrayLength = int.MaxValue
		};
		netNamedPipeBinding.TransferMode = TransferMode.Streamed;
		SharedState.serviceHost.AddServiceEndpoint(typeof(IEvnelorContract), netNamedPipeBinding, StringTable.Get(-2018596341));
		SharedState.serviceHost.Open();
		SharedState.syuseiService = ServiceFactory.Create();
	}
}
