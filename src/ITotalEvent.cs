/// <summary>
/// Lists one event record: four int fields, a context string and a time.
/// </summary>
public interface ITotalEvent
{
	int EventType { get; set; }
	int EventForm { get; set; }
	int EventCode { get; set; }
	int EventValue { get; set; }
	string EventContext { get; set; }
	strEventTime EventTime { get; set; }
}
