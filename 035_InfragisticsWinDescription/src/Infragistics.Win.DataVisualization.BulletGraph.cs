/*
 * Registers bullet graph type descriptions by passing one TypeDescriptionContext to the core
 * module and then the interactivity module.
 */
namespace Infragistics.Win.Description
{
    using Infragistics.Win.DataVisualization;
    using Infragistics.Portable.Runtime;
    using Infragistics.Shared;
    using Infragistics.Win.DataVisualization;
    using Infragistics.Win.DataVisualization;
    using Infragistics.Win.DataVisualization;

    [DontObfuscate]
    public class BulletGraphDescriptionModule
    {
        /// <summary>
        /// Both modules receive the same context object, so their registrations end up in it
        /// together.
        /// </summary>
        public static void Register(TypeDescriptionContext context)
        {
            BulletGraphCoreDescriptionModule.Register(context);
            DVInteractivityDescriptionModule.Register(context);
        }
    }
}
