using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Galvilix.DataClad;
using Galvilix.Utility;
using Gartelix.Client;
using Xunit;

namespace Gartelix.Tests
{
	/// <summary>The client's facade (004) over the engine that 002's service publishes over IPC.</summary>
	[Collection("Engine")]
	public class ClientFacadeTests
	{
		readonly GalleryServerFixture mServer;

		public ClientFacadeTests (GalleryServerFixture server)
		{
			mServer = server;
		}

		[Fact]
		public void FacadeListsAndRemovesTheEnginesPlans ()
		{
			string user = "facade" + Guid.NewGuid().ToString("N").Substring(0, 8);
			mServer.SignUpAndIn(user, user + "@example.com", "secret");
			using (EngineService service = new EngineService())
			using (GartelixClientFacade facade = new GartelixClientFacade(service.Url)) {
				Guid id = Guid.NewGuid();
				Hashtable config = new Hashtable();
				config["provider_instance_id"] = id.ToString().ToUpper();
				config["ProviderTypeID"] = "65A93041-ECCC-4AF3-B252-0DA99AF6F11A";
				config["provider_instance_name"] = "Holidays";
				config["ShareName"] = "Holidays";
				config["ShareOwner"] = user;
				config["DownloadFolder"] = TestPaths.NewTempDir();
				service.Engine.AddMessageSink(config, new ProcessingRules());

				Assert.Equal(service.Engine.GetStatus(), facade.GetEngineStatus());
				JobInfo job = Array.Find(facade.EnumJobs(ProviderType.all), delegate(JobInfo j) { return j.Id == id; });
				Assert.NotNull(job);
				Assert.Equal("Holidays", job.Name);
				Assert.Equal(id, job.Controller.GetMessageSinkId());

				List<Guid> deleted = new List<Guid>();
				facade.OnJobDeleted += delegate(object sender, JobsChangedEventArgs args) { deleted.Add(args.Job.Id); };
				facade.RemoveJob(id);
				Assert.Equal(new List<Guid> { id }, deleted);
				Assert.Null(facade.GetJobInfo(id));
			}
		}
	}
}
