/*
 * Writes a small project with one participant and an abstract to an XML file, opens it as a new
 * project, and checks both came back unchanged. It then removes that participant through the
 * user-list adaptator and checks the list is empty.
 */
using System;
using System.Collections;
using System.IO;
using Smic.Elements;
using Smic.GraphAdaptators;
using Xunit;

namespace Smic.Tests
{
	public class WorkgroupTests
	{
		[Fact]
		public void ParticipantsAndSummarySurviveSaveAndOpenAndRemovalEmptiesTheList()
		{
			ProgramTests.ProvideDataFiles();
			// A fresh GUID name keeps runs from overwriting each other's file.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			using (global::Smic.Smic window = new global::Smic.Smic())
			{
				Project project = ProjectFileTests.SmallProject(window);
				project.UserList.Add(new User("AM", "Alice Martin", "alice@example.org", "", "", "", "", "Facilitator", ""));
				project.Abstract = "Two experts on the weather.";
				project.SaveFile(file);
				Project opened = new Project(file, window);
				// Deleting before the asserts means a failed check still leaves no temp file
				// behind.
				File.Delete(file);

				Assert.Equal("Two experts on the weather.", opened.Abstract);
				Assert.Single(opened.UserList);
				Assert.Equal("Facilitator", ((User)opened.UserList[0]).Role);
				Assert.Equal("alice@example.org", ((User)opened.UserList[0]).EMail);

				// The list window's remove button hands the selected indices to the adaptator.
				GraphAdaptator list = opened.GraphAdaptatorGetByType(typeof(GraphAdaptatorUserList));
				// Index 0 is the only participant, so removing it should leave the list empty.
				DataEntryTests.Call(list, "ItemRemove", new ArrayList { 0 });
				Assert.Empty(opened.UserList);
			}
		}
	}
}
