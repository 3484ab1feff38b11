/// <summary>
/// Message contract with id, title, text and icon strings, plus Process, which returns a bool, and
/// Delete.
/// </summary>
public interface IMessage
{
	string Id { get; }

	string Title { get; }

	string Message { get; }

	string Icon { get; }

	bool Process();

	void Delete();
}
