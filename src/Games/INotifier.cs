using System;

namespace Games
{
	public interface INotifier
	{
		event Action OnValuesUpdate;
	}
}
