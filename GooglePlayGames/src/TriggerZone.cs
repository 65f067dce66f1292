/// <summary>
/// Takes the events that DialogTrigger fires.
/// </summary>
public interface TriggerZone
{
	void DialogEventFired(EventParamsInfo epi);
}
