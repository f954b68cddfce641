/// <summary>
/// Wraps one named stored setting that has a default. Each read of Value calls GetValue and each
/// write calls SetValue, and nothing is cached here.
/// </summary>
public abstract class SerializedPrefsValue<T>
{
    protected string _prefsName;
    protected T _defaultValue;

    public SerializedPrefsValue(string prefsName, T defaultValue)
    {
        _prefsName = prefsName;
        _defaultValue = defaultValue;
    }

    public T Value
    {
        get
        {
            return GetValue();
        }
        set
        {
            SetValue(value);
        }
    }

    protected abstract T GetValue();

    protected abstract void SetValue(T value);
}
