/*
 * Reports the app-styling roles and components for the tab controls, building both from StyleUtils
 * lookups keyed by component type. GetRoles asks for the role definitions of all component types
 * at once. GetComponents walks each single-bit component type and turns it into a
 * ComponentRoleDefinition through CreateComponentRoleDef.
 */
using System;
using System.Collections;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Provides data about the roles, components, and properties for winforms applications.
    ///Infragistics.Win.UltraWinTabControl.WinTabAssemblyStyleInfo
    /// </summary>
    public class WinTabAssemblyStyleInfo : AssemblyStyleInfo
    {
        public override UIRoleDefinition[] GetRoles()
        {
            return StyleUtils.GetRoleDefinitions( StyleUtils.ComponentType.All );
        }

        private ComponentRoleDefinition CreateComponentRoleDef( StyleUtils.ComponentType componentType )
        {
            ComponentRoleDefinition definition = new ComponentRoleDefinition( StyleUtils.GetComponentName( componentType ), StyleUtils.GetComponentType( componentType ) );

            // Add the editor for this element
            Type editor = StyleUtils.GetComponentEditorType( componentType );
            // EditorType is assigned only when StyleUtils returns an editor; on null it is left
            // unassigned.
            if ( null != editor )
                definition.EditorType = editor;

            definition.RelatedRoles = StyleUtils.GetRoleNames( componentType );
            definition.CustomProperties = StyleUtils.GetCustomProperties( componentType );
            definition.UsesScrollbars = StyleUtils.UseScrollbars( componentType );
            definition.UsesToolTips = StyleUtils.UseToolTips( componentType );
            definition.SupportedProperties = StyleUtils.GetSupportedProperties( componentType );
			definition.SharedObjects = StyleUtils.GetSharedObjects( componentType );

            return definition;
        }

        public override ComponentRoleDefinition[] GetComponents()
        {
            System.Collections.ArrayList components = new System.Collections.ArrayList();

			// Shifting i left visits 1, 2, 4, 8 and so on up to the value of TabStripControl, so
			// only single-bit component types at or below it get a definition.
			for (int i = 1; i <= (int)StyleUtils.ComponentType.TabStripControl; i = i<<1)
				components.Add( CreateComponentRoleDef( (StyleUtils.ComponentType) i ) );
                
			// Passing the element type makes ToArray build a typed array; a plain ToArray would
			// give object[] and this cast would fail.
			return (ComponentRoleDefinition[])components.ToArray( typeof( ComponentRoleDefinition ) );
        }          
    }
}
