// Replacement of the SAF infrastructure (SAF.Infrastructure.*, SAF.Bootstrappers.SimpleInjector5, SAF.DataAccess.Contracts): the service bootstrapper, the log events and the xlsx export service.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using OfficeOpenXml;
using SAF.DataAccess.Models;
using SAF.DataAccess.Models.Enums;
using SAF.DataAccess.Models.Interfaces;
using SAF.Infrastructure.Bootstrapping;
using SAF.Infrastructure.Events;
using SimpleInjector;
using UnitsNet;

namespace SAF.Infrastructure.Events
{
    public class LogEvent
    {
        public LogEvent(ExcelLogSeverity severity, string message)
        {
            Severity = severity;
            Message = message;
        }

        public ExcelLogSeverity Severity { get; }
        public string Message { get; }
    }

    public interface IEventService
    {
        IDisposable Subscribe<TEvent>(Action<TEvent> handler);
        void Publish<TEvent>(TEvent e);
    }

    /// <summary>Hands each published event to the handlers subscribed to its type.</summary>
    public class EventService : IEventService
    {
        readonly List<(Type Type, Delegate Handler)> _handlers = new List<(Type, Delegate)>();

        public IDisposable Subscribe<TEvent>(Action<TEvent> handler)
        {
            var entry = (typeof(TEvent), (Delegate)handler);
            lock (_handlers)
                _handlers.Add(entry);
            return new Subscription(() => { lock (_handlers) _handlers.Remove(entry); });
        }

        public void Publish<TEvent>(TEvent e)
        {
            List<Delegate> handlers;
            lock (_handlers)
                handlers = _handlers.Where(h => h.Type.IsAssignableFrom(typeof(TEvent))).Select(h => h.Handler).ToList();
            foreach (Delegate h in handlers)
                ((Action<TEvent>)h)(e);
        }

        sealed class Subscription : IDisposable
        {
            Action _dispose;
            public Subscription(Action dispose) { _dispose = dispose; }
            public void Dispose()
            {
                _dispose?.Invoke();
                _dispose = null;
            }
        }
    }
}

namespace SAF.Infrastructure.Bootstrapping
{
    public interface IServiceScope
    {
        T GetService<T>() where T : class;
    }

    public interface IBootstrapper
    {
        IServiceScope CreateScope();
    }
}

namespace SAF.Bootstrappers.SimpleInjector5
{
    using SAF.DataAccess.Contracts;

    /// <summary>Registers the SAF services in a SimpleInjector container.</summary>
    public class SimpleInjectorBootstrapper : IBootstrapper
    {
        readonly Container _container = new Container();

        public SimpleInjectorBootstrapper()
        {
            _container.RegisterSingleton<IEventService, EventService>();
            _container.Register<IExcelExportService, ExcelExportService>();
            _container.Verify();
        }

        public IServiceScope CreateScope() => new Scope(_container);

        sealed class Scope : IServiceScope
        {
            readonly Container _container;
            public Scope(Container container) { _container = container; }
            public T GetService<T>() where T : class => _container.GetInstance<T>();
        }
    }
}

namespace SAF.DataAccess.Contracts
{
    public class ExportResult
    {
        public ExportResult(bool isSuccess) { IsSuccess = isSuccess; }
        public bool IsSuccess { get; }
    }

    public interface IExcelExportService
    {
        ExportResult Export(Stream stream, ExcelModel model, Version safVersion);
    }

    /// <summary>
    /// Writes an SAF workbook: one sheet per object class (named after the class without its
    /// "Excel" prefix), one row per object and one column per property; quantities are written as
    /// numbers in the unit of the column, which the header names.
    /// </summary>
    public class ExcelExportService : IExcelExportService
    {
        readonly IEventService _events;

        public ExcelExportService(IEventService events) { _events = events; }

        public ExportResult Export(Stream stream, ExcelModel model, Version safVersion)
        {
            try
            {
                using (var package = new ExcelPackage())
                {
                    ExcelWorksheet info = package.Workbook.Worksheets.Add("Info");
                    info.Cells[1, 1].Value = "SAF version";
                    info.Cells[1, 2].Value = safVersion.ToString();
                    info.Cells[2, 1].Value = "Unit system";
                    info.Cells[2, 2].Value = model.UnitSystem?.ToString();
                    foreach (var group in model.Objects.Where(o => o != null).GroupBy(o => o.GetType()))
                        WriteSheet(package, group.Key, group.ToList());
                    if (model.ValidationResults.Count > 0)
                        WriteSheet(package, typeof(ExcelValidationResult), model.ValidationResults.Cast<object>().ToList());
                    package.SaveAs(stream);
                }
                return new ExportResult(true);
            }
            catch (Exception e)
            {
                _events.Publish(new LogEvent(ExcelLogSeverity.Error, e.Message));
                return new ExportResult(false);
            }
        }

        void WriteSheet(ExcelPackage package, Type type, IList objects)
        {
            string name = type.Name.StartsWith("Excel") ? type.Name.Substring(5) : type.Name;
            ExcelWorksheet sheet = package.Workbook.Worksheets.Add(name);
            PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            for (int c = 0; c < properties.Length; c++)
            {
                PropertyInfo p = properties[c];
                // A quantity column takes the unit of its first value; the others are converted to it.
                Enum unit = objects.Cast<object>().Select(o => p.GetValue(o)).OfType<IQuantity>().FirstOrDefault()?.Unit;
                sheet.Cells[1, c + 1].Value = unit == null ? p.Name : $"{p.Name} [{UnitAbbreviationsCache.Default.GetDefaultAbbreviation(unit.GetType(), Convert.ToInt32(unit))}]";
                for (int r = 0; r < objects.Count; r++)
                    sheet.Cells[r + 2, c + 1].Value = Cell(p.GetValue(objects[r]), unit);
            }
            // Result rows name the member they belong to; only the objects' own names are unique.
            if (objects.Count > 0 && objects[0] is IExcelModuleObject && !type.Namespace.EndsWith(".Results"))
            {
                var names = new HashSet<string>();
                foreach (IExcelModuleObject o in objects)
                    if (o.ObjectName != null && !names.Add(o.ObjectName))
                        _events.Publish(new LogEvent(ExcelLogSeverity.Warning, $"{name}: the name \"{o.ObjectName}\" is used more than once."));
            }
        }

        static object Cell(object value, Enum unit)
        {
            switch (value)
            {
                case null: return null;
                case IQuantity q: return unit == null ? Convert.ToString(q, CultureInfo.InvariantCulture) : (object)q.As(unit);
                case string s: return s;
                case Guid g: return g.ToString();
                case Enum e: return e.ToString();
                case DateTime d: return d.ToString("s", CultureInfo.InvariantCulture);
                case IEnumerable items: return string.Join(";", items.Cast<object>().Select(i => Convert.ToString(Cell(i, null), CultureInfo.InvariantCulture)));
                default: return value.GetType().IsPrimitive ? value : value.ToString();
            }
        }
    }
}
