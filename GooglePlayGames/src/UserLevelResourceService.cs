/// <summary>
/// The player's resources kept on the server, such as the promotions seen. The server is not
/// reached from this build, so loads finish at once with nothing loaded.
/// </summary>
public class UserLevelResourceService
{
	public static readonly UserLevelResourceService Instance = new UserLevelResourceService();

	public SimpleTask LoadPromotions()
	{
		return new SimpleTask(done => done(TaskStatus.COMPLETED));
	}
}
