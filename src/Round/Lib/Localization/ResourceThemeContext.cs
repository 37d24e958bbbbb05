namespace Round.Lib.Localization;

/// <summary>
/// Отслеживает контекст всего приложения по выбранной теме. Тема нужна для
/// изменения локализации для ресурсов для различных объектов. На уровне идеологии приложения,
/// тема определяет конкретный "взгляд с определенной перспективы" для связанного пользователя.
/// Приложения для разных типов пользователей будут использовать разные темы (например тип организации/проекта)
/// что озвучит окружение текста для определенной перспективы.
/// ИЗМЕНЯТЬ ЕЕ НУЖНО КЛИЕНТУ ПЕРЕД ПОЛУЧЕНИЕМ ДАННЫХ. ТЕМУ НЕЛЬЗЯ ИЗМЕНЯТЬ, ЕСЛИ ДАННЫЕ УЖЕ БЫЛИ ПОЛУЧЕНЫ
/// И ОЖИДАЕТСЯ ОБНОВЛЕНИЕ ДАННЫХ В ВЫБРАННОМ ОКРУЖЕНИИ (перспективе)
/// </summary>
public class ResourceThemeContext
{
    [ThreadStatic] private static ResourceTheme _currentThreadTheme;
    private static AsyncLocal<ResourceTheme> _asyncLocalCurrentTheme;

    /// <summary>
    /// The AsyncLocal runs this callback whenever the flowing value changes, including when an
    /// execution context is restored on a thread. This keeps the thread-static field matching the
    /// current flow.
    /// </summary>
    static void AsyncLocalSetCurrentTheme(AsyncLocalValueChangedArgs<ResourceTheme> args)
    {
        _currentThreadTheme = args.CurrentValue;
    }

    public static ResourceTheme CurrentTheme
    {
        // When UseDefaultTheme is set, the per-flow value is ignored completely. A flow that has
        // set no theme (its value is still null) gets DefaultTheme.
        get => UseDefaultTheme || (string)_currentThreadTheme is null ? DefaultTheme : _currentThreadTheme;
        set
        {
            if (_asyncLocalCurrentTheme == null)
            {
                // CompareExchange makes concurrent first setters share one AsyncLocal, so a value
                // set through a losing instance is not lost.
                Interlocked.CompareExchange(ref _asyncLocalCurrentTheme, new AsyncLocal<ResourceTheme>(AsyncLocalSetCurrentTheme), null);
            }
            _asyncLocalCurrentTheme.Value = value;
        }
    }

    /// <summary>
    /// Тема изначальная для контекста
    /// </summary>
    public static ResourceTheme DefaultTheme { get; set; }

    /// <summary>
    /// Флаг использования темы по умолчанию. Если установлен в true,
    /// всегда будет использоваться тема по умолчанию <see cref="DefaultTheme"/>
    /// </summary>
    public static bool UseDefaultTheme { get; set; }

    public ResourceThemeContext() { }
}
